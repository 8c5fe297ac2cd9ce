/// <summary>
/// Pairs a primary bru with a secondary one that starts null; new items begin active.
/// </summary>
internal sealed class PendingItem
{
    public bru Primary;

    public bru Secondary;

    public bool IsActive;

    public PendingItem(bru primary)
    {
        this.Primary = primary;
        this.Secondary = null;
        this.IsActive = true;
    }
}
