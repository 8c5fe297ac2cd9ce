/// <summary>
/// The store PageCache holds (a primary and a secondary one); no member is read.
/// </summary>
public sealed class Store
{
}
