/// <summary>
/// Named unit settings with minimum and maximum unit vectors, scale and metric flag.
/// </summary>
public interface IUnitSettings : INamedItem
{
    DoubleVector3 GetMinUnit();

    DoubleVector3 GetMaxUnit();

    double GetScale();

    bool IsMetric();
}
