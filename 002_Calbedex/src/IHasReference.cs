/// <summary>
/// Exposes the building ID that an item refers to.
/// </summary>
public interface IHasReference
{
    BimBuildingId GetReference();
}
