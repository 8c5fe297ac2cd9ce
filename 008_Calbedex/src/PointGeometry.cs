/*
 * A two-value point geometry. The constructor sets GeometryType from a resource string and stores
 * the values, which Json.NET writes under "coordinates".
 */
using System.Runtime.CompilerServices;
using Newtonsoft.Json;

internal sealed class PointGeometry : GeometryBase
{
	public PointGeometry(double x, double y)
	{
		this.GeometryType = StringResources.tvu(-1362629582);
		// x comes first; for example, PointGeometry(3.5, 7) stores [3.5, 7.0].
		this.Coordinates = new double[] { x, y };
	}

	private double[] coordinates;

	[JsonProperty("coordinates")]
	public double[] Coordinates
	{
		get
		{
            return this.coordinates;
        }
        set
		{
            coordinates = value;
        }
	}
}
