/// <summary>
/// A page the cache holds; no built caller reads a member.
/// </summary>
public sealed class CachedPage
{
}
