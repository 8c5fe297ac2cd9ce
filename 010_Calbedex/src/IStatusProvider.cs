public interface IStatusProvider
{
    EntityId GetStatus();
}
