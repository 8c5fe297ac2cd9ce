// The hidden-string calls of 004 (and 002) name ResourceStrings.Get/GetString/upq; they join StringResolver, the one decoder the code has.
internal sealed partial class ResourceStrings
{
    internal static string Get(int id) => StringResolver.ResolveString(id);

    internal static string GetString(int id) => StringResolver.ResolveString(id);

    internal static string upq(int id) => StringResolver.ResolveString(id);
}
