using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Runtime.Serialization;
using System.Threading.Tasks;
using System.Xml.Linq;

/// <summary>
/// Every member does nothing, so this can stand in wherever an import session is required. Dispose
/// may be called any number of times.
/// </summary>
internal sealed class NoOpListener : IImportSession, IDisposable
{
	public void Complete()
	{
	}

	public void Dispose()
	{
	}

	public void SetCancelable(bool cancelable)
	{
	}

	public void ReportProgress(Messages.LocalizedMessage message)
	{
	}

	public void SetStatusText(string text)
	{
	}
}
