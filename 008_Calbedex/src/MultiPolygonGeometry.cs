/*
 * A geometry holding nested coordinate lists. The constructor sets GeometryType from a resource
 * string and stores the given lists, which Json.NET writes under "coordinates".
 */
using System.Collections.Generic;
using System.Resources;
using System.Runtime.CompilerServices;
using Newtonsoft.Json;

internal sealed class MultiPolygonGeometry : GeometryBase
{
	public MultiPolygonGeometry(List<List<double[]>> coordinates)
	{
		this.GeometryType = StringResources.tvu(-1362653178);
		// The list is stored by reference, not copied, and null is accepted.
		this.Coordinates = coordinates;
	}

	private List<List<double[]>> coordinates;

	[JsonProperty("coordinates")]
	public List<List<double[]>> Coordinates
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
