// The hidden-string calls of 001 name ResourceStrings.ozy; they join StringResolver, the one decoder the code has.
internal sealed partial class ResourceStrings
{
    internal static string ozy(int id) => StringResolver.ResolveString(id);
}
