/*
 * Holds a list of coordinate arrays, serialized under the JSON key "coordinates", and sets the
 * geometry type from a resolved string when constructed.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

internal sealed class CoordinateGeometry : GeometryBase
{
    private List<double[]> _coordinates;

    public CoordinateGeometry(List<double[]> coordinates)
    {
        GeometryType = StringResolver.ResolveString(194207506);
        Coordinates = coordinates;
    }

    [JsonProperty("coordinates")]
    public List<double[]> Coordinates
    {
        get => _coordinates;
        set => _coordinates = value;
    }
}
