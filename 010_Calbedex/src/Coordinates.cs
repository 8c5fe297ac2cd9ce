/*
 * Geometry whose list of coordinate arrays serialises under the JSON key "coordinates"; the
 * constructor sets GeometryType and keeps a reference to the given list.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

internal sealed class Coordinates : GeometryBase
{
    private List<double[]> _coordinates;

    public Coordinates(List<double[]> list)
    {
        GeometryType = StringResolver.ResolveString(194207489);
        Coordinates2 = list;
    }

    [JsonProperty("coordinates")]
    public List<double[]> Coordinates2
    {
        get => _coordinates;
        set => _coordinates = value;
    }
}
