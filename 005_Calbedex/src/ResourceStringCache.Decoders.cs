// The hidden-string calls of 005 name ResourceStringCache.GetString; they join StringResolver, the one decoder the code has.
internal static partial class ResourceStringCache
{
    internal static string GetString(int id) => StringResolver.ResolveString(id);
}
