/// <summary>
/// Exposes the EntityId key that identifies an object.
/// </summary>
public interface IIdentified
{
    EntityId GetKey();
}
