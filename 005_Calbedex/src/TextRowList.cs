/*
 * Joins the rows, each formatted to the given width and followed by the same cached separator. An
 * empty list returns an empty string.
 */
using System.Collections.Generic;

internal sealed class TextRowList : List<TextRow>
{
	public string JoinRows(int width)
	{
		string text = string.Empty;
		foreach (TextRow row in this)
		{
			text = text + row.Format(width) + ResourceStringCache.GetString(-1250843888);
		}
		return text;
	}
}
