/// <summary>
/// A pair of parts.
/// </summary>
[Version(2)]
[Marker(0)]
internal sealed class ItemPair
{
    public Part First;

    public Part Second;

    /// <summary>
    /// Both parts are stored as given, and either may be null.
    /// </summary>
    public ItemPair(Part first, Part second)
    {
        this.First = first;
        this.Second = second;
    }
}
