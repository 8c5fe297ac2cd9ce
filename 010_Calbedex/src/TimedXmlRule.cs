/*
 * Stores an optional positive timeout in gui as milliseconds, and throws DuplicateElementException
 * when the rule name equals one resolved string.
 */
using System;
using System.Windows.Forms;
using System.Xml.Linq;

internal sealed class TimedXmlRule : ValidationRule
{
	public TimedXmlRule(string name, TimeSpan? timeout) : base(name, null)
	{
		// A null, zero or negative timeout leaves gui unchanged. For example, 1.5 minutes stores
		// 90000.
		if (timeout.HasValue && timeout.Value.TotalMinutes > 0.0)
		{
			gui = (int)timeout.Value.TotalMilliseconds;
		}
	}

	/// <summary>
	/// Returns false for any other name and never returns true.
	/// </summary>
	public override bool ThrowIfMatched(string ruleName, string name, XElement element, string context)
	{
		if (!(ruleName == StringResolver.ResolveString(194131332)))
		{
			return false;
		}
		throw new DuplicateElementException(name, element, context);
	}
}
