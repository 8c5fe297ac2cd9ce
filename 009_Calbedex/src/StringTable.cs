// The hidden-string calls of 009 (and 006) name StringTable.Get; they join StringResolver, the one decoder the code has.
internal static class StringTable
{
    internal static string Get(int id) => StringResolver.ResolveString(id);
}
