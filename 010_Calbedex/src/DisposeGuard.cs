using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Security.Cryptography;
using System.Threading;
using System.Windows;

internal sealed class DisposeGuard : IDisposable
{
	public ICursor Resource;
	public int Retries;
	public void Dispose()
	{
		// A cursor for which IsEmpty returns true is not disposed.
		if (!Resource.IsEmpty())
			Resource.Dispose();
	}
}
