// The hidden-string calls of 009 and 006 name StringTable (Get, uzz; GetString, nji); they join StringResolver, the one decoder the code has.
internal static class StringTable
{
    internal static string Get(int id) => StringResolver.ResolveString(id);

    internal static string uzz(int id) => StringResolver.ResolveString(id);

    internal static string GetString(int id) => StringResolver.ResolveString(id);

    internal static string nji(int id) => StringResolver.ResolveString(id);
}
