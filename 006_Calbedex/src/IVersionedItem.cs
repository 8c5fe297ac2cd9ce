/// <summary>
/// Named entity with min and max corners, a rotation and a visibility flag.
/// </summary>
public interface IVersionedItem : INamedEntity
{
    DoubleVector3 GetMin();
    DoubleVector3 GetMax();
    double GetRotation();
    bool IsVisible();
}
