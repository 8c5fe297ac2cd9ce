/*
 * Splits text at '@' into at most three parts, and the last part keeps any later '@' signs.
 */
using System;

internal sealed class TextSplitter
{
	public static string[] SplitAtSign(string text)
	{
		return text.Split(new char[] { '@' }, 3);
	}
}
