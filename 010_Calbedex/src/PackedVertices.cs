/// <summary>
/// Holds vertex, flag and index arrays as passed, without copying them; vertices are counted in
/// pairs.
/// </summary>
internal sealed class PackedVertices
{
	public int[]      Indices;
	public Vector32[] Vertices;
	public uint[]     Flags;

	public PackedVertices(Vector32[] vertices, uint[] flags, int[] indices)
	{
		Vertices = vertices;
		Flags    = flags;
		Indices  = indices;
	}

	public int GetPairCount()
	{
		// An odd length drops the last vertex: 7 vertices give 3 pairs.
		return Vertices.Length / 2;
	}
}
