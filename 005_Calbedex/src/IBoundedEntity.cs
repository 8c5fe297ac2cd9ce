/// <summary>
/// Named entity exposing its bounding corner points, a scale and a lock state.
/// </summary>
public interface IBoundedEntity : INamedEntity
{
    Vector32 GetMinPoint();

    Vector32 GetMaxPoint();

    double GetScale();

    bool IsLocked();
}
