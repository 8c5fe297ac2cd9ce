/// <summary>
/// Supplies the entity id context an item works in.
/// </summary>
public interface IServiceAccessor
{
    EntityId GetContext();
}
