/*
 * Merges the meshes of every face group into one indexed triangle mesh, placing each group's
 * geometry once per instance. Build takes a ScaledValue state and fills output with indices,
 * per-triangle face ids and scaled vertices. It then sets completed, so a waiting thread can read
 * output and triangleCount. Build sets faceGroups to null, so a builder can run Build only once.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

internal sealed class GeometryBuilder
{
	public string modelId;

	public string modelName;

	public Vector33 minPoint;

	public Vector33 maxPoint;

	public double elevation;

	public Dictionary<int, MeshPart> faceGroups = new Dictionary<int, MeshPart>();

	public ManualResetEvent completed = new ManualResetEvent(initialState: false);

	public ModelGroup2.MeshPart output;

	public int triangleCount;

	public void Build(object state)
	{
		ScaledValue scaledValue = state as ScaledValue;
		float scale = (float)scaledValue.Scale;
		List<int> list;
		int index;
		KeyValuePair<int, MeshPart> keyValuePair;
		// Walks the indices from the end, so removing a group that has no geometry does not shift
		// any entry still to be checked.
		for (index = this.faceGroups.Count - 1; index >= 0; index--)
		{
			keyValuePair = this.faceGroups.ElementAt(index);
			if (keyValuePair.Value.Geometry == null)
			{
				Dictionary<int, MeshPart> dictionary = this.faceGroups;
				keyValuePair = this.faceGroups.ElementAt(index);
				dictionary.Remove(keyValuePair.Key);
			}
		}
		list = new List<int>();
		List<int> list2 = new List<int>();
		TriangleMesh2 combined = new TriangleMesh2();
		foreach (System.Collections.Generic.KeyValuePair<int, MeshPart> item in this.faceGroups)
		{
			foreach (PlacedInstance item2 in item.Value.Instances)
			{
				TriangleMesh2 mesh = item.Value.Geometry.MeshBuilder;
				if (mesh.TriangleCount() <= 0)
				{
					continue;
				}
				if (item2.IsMirrored)
				{
					mesh.FlipAllTriangles();
				}
				mesh.Transform(item2.Transform);
				mesh.Translate(-scaledValue.Info);
				combined.Append(mesh);
				// All instances of a group share one mesh. With more than one instance, the steps
				// are undone in reverse order so the next instance starts from the untransformed
				// mesh; a mesh with a single instance is left transformed.
				if (item.Value.Instances.Count > 1)
				{
					mesh.Translate(scaledValue.Info);
					mesh.Transform(Matrix4.Invert(item2.Transform));
					if (item2.IsMirrored)
					{
						mesh.FlipAllTriangles();
					}
				}
				triangleCount += mesh.CountWeightedTriangles();
				// Adds one face id per weighted triangle: an instance whose mesh counts 12 adds
				// twelve copies of its FaceId.
				list2.AddRange(Enumerable.Repeat(item2.FaceId, mesh.CountWeightedTriangles()));
			}
		}
		foreach (TriangleMesh2.Triangle item3 in combined.GetTriangles())
		{
			list.Add(item3.First());
			list.Add(item3.Second());
			list.Add(item3.Third());
		}
		this.faceGroups = null;
		GC.Collect();
		output = new ModelGroup2.MeshPart
		{
			Indices = list,
			FaceIds = list2,
			Vertices = combined.EnumerateVertices().Select((Vector33 point) => new Vector32((float)point.Y, (float)point.Z, (float)point.X) * scale).ToList()
		};
		completed.Set();
	}
}
