using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows;

internal sealed class AtSignSplitter
{
	public static string[] SplitAtSign(string value)
	{
		char[] separator = new char[1] { '@' };
		// At most 3 parts are returned, so every '@' after the second stays inside the last part;
		// for "a@b@c@d" the result is "a", "b" and "c@d".
		return value.Split(separator, 3);
	}
}
