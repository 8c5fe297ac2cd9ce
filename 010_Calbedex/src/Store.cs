/// <summary>
/// Written for this project from its caller (PageCache, which holds a primary and a secondary one): no
/// member is read.
/// </summary>
public sealed class Store
{
}
