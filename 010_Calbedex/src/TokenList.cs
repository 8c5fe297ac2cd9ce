/*
 * List of Vector2 whose Join writes each vector's display text at the given precision, each
 * followed by a resolved separator.
 */
using System.Collections.Generic;

internal sealed class TokenList : List<Vector2>
{
    public TokenList(int capacity) : base(capacity) { }

    public string Join(int decimals)
    {
        string text = string.Empty;
        foreach (Vector2 item in this)
        {
            text = text + item.ToDisplayString(decimals) + StringResolver.ResolveString(194124230);
        }
        return text;
    }
}
