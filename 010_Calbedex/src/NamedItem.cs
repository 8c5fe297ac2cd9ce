/*
 * A LinkedFile subclass that gives one string from StringResolver as both its full and short
 * element name.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Threading;
using System.Threading.Tasks;


internal sealed class NamedItem : LinkedFile
{
	public override string GetElementName()
	{
		return StringResolver.ResolveString(194166525);
	}

	/// <summary>
	/// Uses the same key as GetElementName, so both names always match.
	/// </summary>
	public override string GetShortElementName()
	{
		return StringResolver.ResolveString(194166525);
	}
}

