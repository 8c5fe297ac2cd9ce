/// <summary>
/// Written for this project from its callers (PageCache, ModelValidator2): a page the cache holds; no built
/// caller reads a member.
/// </summary>
public sealed class CachedPage
{
}
