/*
 * JoinItems concatenates each TokenList's Join(decimals) text and appends a resolved separator
 * after every item, the last included; an empty list yields an empty string.
 */
using System.Collections.Generic;

internal sealed class ItemList : List<TokenList>
{
    public ItemList(int capacity) : base(capacity) { }

    public string JoinItems(int decimals)
    {
        string str = string.Empty;
        foreach (TokenList area in (List<TokenList>)this)
            str = str + area.Join(decimals) + StringResolver.ResolveString(194123179);
        return str;
    }
}
