/// <summary>
/// Named item exposing minimum and maximum corners, a radius and a validity check.
/// </summary>
public interface IBoundingVolume : INamedItem
{
    Vector3 GetMin();
    Vector3 GetMax();
    double GetRadius();
    bool IsValid();
}
