/*
 * Polygon geometry whose coordinates are a list of lists of number arrays; the constructor stamps
 * the type value that ParseGeometry checks to pick this class.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

internal sealed class PolygonGeometry2 : GeometryBase
{
    private List<List<double[]>> coordinates;

    public PolygonGeometry2(List<List<double[]>> coordinates)
    {
        GeometryType = StringResolver.ResolveString(194193732);
        Coordinates = coordinates;
    }

    [JsonProperty("coordinates")]
    public List<List<double[]>> Coordinates
    {
        get { return coordinates; }
        set { coordinates = value; }
    }
}
