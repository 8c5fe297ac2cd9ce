// The hidden-string calls of 002/003 name CommandNamespaces; they join StringResolver, the one decoder the code has.
internal static class CommandNamespaces
{
    internal static string vhb(int id) => StringResolver.ResolveString(id);
}
