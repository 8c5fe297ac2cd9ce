/*
 * Joins its ItemList entries into one string, adding a string from ResourceStringCache after every
 * item, the last one included.
 */
using System.Collections.Generic;

internal sealed class TextLineList : List<ItemList>
{
    public override string ToString()
    {
        string text = string.Empty;
        foreach (ItemList item in this)
        {
            text = text + item.ToString() + ResourceStringCache.GetString(-1250840707);
        }
        return text;
    }
}
