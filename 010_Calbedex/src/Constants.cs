/// <summary>
/// Holds one static label whose text is fetched through the string resolver.
/// </summary>
internal sealed class Constants
{
    public static string Label = StringResolver.ResolveString(194132276);
}
