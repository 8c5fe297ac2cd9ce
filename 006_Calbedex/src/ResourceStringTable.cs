// The hidden-string calls of 006 name ResourceStringTable; they join StringResolver, the one decoder the code has.
internal static class ResourceStringTable
{
    internal static string GetString(int id) => StringResolver.ResolveString(id);
}
