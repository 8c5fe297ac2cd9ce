// The hidden-string calls of 002 name ResourceStrings.klh; they join StringResolver, the one decoder the code has.
internal sealed partial class ResourceStrings
{
    internal static string klh(int id) => StringResolver.ResolveString(id);
}
