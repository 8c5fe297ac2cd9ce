/*
 * Polygon geometry whose coordinates are nested lists of point arrays, written to JSON under the
 * fixed name given on the property.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

internal sealed class PolygonGeometry : GeometryBase
{
    private List<List<double[]>> coordinates;

    public PolygonGeometry(List<List<double[]>> list)
    {
        // The type tag is a resolved string fixed at construction; the list is stored as given.
        this.GeometryType = StringResolver.ResolveString(1081535396);
        this.Coordinates = list;
    }

    [JsonProperty(PropertyName = "coordinates")]
    public List<List<double[]>> Coordinates
    {
        get
        {
            return this.coordinates;
        }
        set
        {
            this.coordinates = value;
        }
    }
}
