/// <summary>
/// Supplies a BimBuildingId as the current context.
/// </summary>
public interface IContextProvider
{
    BimBuildingId GetContext();
}
