using System;

internal static partial class StringResolver
{
    /// <summary>
    /// What the static constructor learned of the code that first called the resolver.
    /// </summary>
    [Flags]
    private enum CallerFlags
    {
        None = 0,
        Reflection = 1,
        Trusted = 2,
        External = 4
    }
}
