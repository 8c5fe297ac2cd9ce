// The hidden-string calls of 008 name StringResources (tvu, Get, GetString); they join StringResolver, the one decoder the code has.
internal static class StringResources
{
    internal static string tvu(int id) => StringResolver.ResolveString(id);

    internal static string Get(int id) => StringResolver.ResolveString(id);

    internal static string GetString(int id) => StringResolver.ResolveString(id);
}
