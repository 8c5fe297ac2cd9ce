/*
 * Holds an indexed triangle mesh. Triangles stores three vertex indices per triangle, the optional
 * per-vertex arrays run parallel to Vertices, and FaceGroups and FaceMarks hold one entry per
 * triangle. Most methods build new arrays and swap them in, so any method that drops or reorders
 * triangles must carry FaceGroups and FaceMarks along in the same order. Reindex keeps only the
 * vertices a triangle list uses and backs both Rebuild and SplitByBits. Merge joins meshes using
 * index offsets, and Partition reorders triangles in place into two spatial halves described by
 * MeshPart ranges.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

internal sealed partial class TriangleMesh
{
	/// <summary>
	/// Allocates triangleCount * 3 index entries and vertexCount entries for each requested
	/// per-vertex array, so 2 triangles over 4 vertices give 6 indices. FaceMarks is not allocated
	/// here.
	/// </summary>
	public TriangleMesh(int vertexCount, int triangleCount, bool withNormals = false, bool withTexCoords = false, bool withSecondaryTexCoords = false, bool withColors = false, bool withFaceGroups = false)
	{
		this.Triangles = new int[triangleCount * 3];
		this.Vertices = new Vector32[vertexCount];
		if (withNormals)
		{
			this.Normals = new Vector32[vertexCount];
		}
		if (withTexCoords)
		{
			this.TexCoords = new FaceAttribute[vertexCount];
		}
		if (withSecondaryTexCoords)
		{
			this.SecondaryTexCoords = new FaceAttribute[vertexCount];
		}
		if (withColors)
		{
			this.Colors = new uint[vertexCount];
		}
		if (withFaceGroups)
		{
			this.FaceGroups = new int[triangleCount];
		}
	}

	/// <summary>
	/// Every array is cloned, so assigning elements in the copy never changes the source's arrays.
	/// Arrays that are null in the source stay null.
	/// </summary>
	public TriangleMesh(TriangleMesh source)
	{
		this.Triangles = (int[])source.Triangles.Clone();
		this.Vertices = (Vector32[])source.Vertices.Clone();
		if (source.Normals != null)
		{
			this.Normals = (Vector32[])source.Normals.Clone();
		}
		if (source.TexCoords != null)
		{
			this.TexCoords = (FaceAttribute[])source.TexCoords.Clone();
		}
		if (source.SecondaryTexCoords != null)
		{
			this.SecondaryTexCoords = (FaceAttribute[])source.SecondaryTexCoords.Clone();
		}
		if (source.Colors != null)
		{
			this.Colors = (uint[])source.Colors.Clone();
		}
		if (source.FaceGroups != null)
		{
			this.FaceGroups = (int[])source.FaceGroups.Clone();
		}
		if (source.FaceMarks != null)
		{
			this.FaceMarks = (bool[])source.FaceMarks.Clone();
		}
	}

	/// <summary>
	/// Resets every normal, then adds each triangle's nxs() of its edge cross product to all three
	/// of its vertices. A vertex shared by several triangles therefore sums their contributions.
	/// </summary>
	public void ComputeNormals()
	{
		if (this.Normals == null)
		{
			this.Normals = new Vector32[this.Vertices.Length];
		}
		for (int i = 0; i < this.Normals.Length; i++)
		{
			this.Normals[i] = Vector32.Zero();
		}
		int j = 0;
		// Indices are read three at a time, so the length of Triangles must be a multiple of 3 and
		// each index must be below Vertices.Length, or indexing throws.
		while (j < this.Triangles.Length)
		{
			int index0 = this.Triangles[j];
			int index1 = this.Triangles[j + 1];
			int index2 = this.Triangles[j + 2];
			// The cross product follows the winding order. For example, v0 (0,0,0), v1 (1,0,0) and
			// v2 (0,1,0) give (1,0,0) x (0,1,0) = (0,0,1), and the reversed winding gives the
			// negated vector.
			Vector32 cross = Vector32.Cross(this.Vertices[index1] - this.Vertices[index0], this.Vertices[index2] - this.Vertices[index0]);
			Vector32 normal = cross.nxs();
			this.Normals[index0] += normal;
			this.Normals[index1] += normal;
			this.Normals[index2] += normal;
			j += 3;
		}
		for (int k = 0; k < this.Normals.Length; k++)
		{
			this.Normals[k].nxs();
		}
	}

	/// <summary>
	/// Builds a mesh holding only the vertices that triangles uses, renumbered in first-use order,
	/// with copies of whichever per-vertex arrays this mesh has. FaceGroups is cloned from the
	/// argument, and FaceMarks is not carried over.
	/// </summary>
	public TriangleMesh Reindex(int[] triangles, int[] faceGroups, bool allowSelf)
	{
		TriangleMesh result = new TriangleMesh();
		int vertexCount = this.Vertices.Length;
		int usedCount = 0;
		Dictionary<int, int> dictionary = new Dictionary<int, int>();
		// For example, {5, 2, 5, 7, 2, 9} maps 5 to 0, 2 to 1, 7 to 2 and 9 to 3. That gives
		// usedCount 4 and result triangles {0, 1, 0, 2, 1, 3}.
		foreach (int key in triangles)
		{
			if (!dictionary.ContainsKey(key))
			{
				dictionary[key] = usedCount;
				usedCount++;
			}
		}
		// When every vertex is used and both arrays are this mesh's own, this mesh is returned
		// uncopied, but only if allowSelf is true. With false, a new mesh is always built.
		if (vertexCount == usedCount && triangles == this.Triangles && faceGroups == this.FaceGroups && allowSelf)
		{
			return this;
		}
		result.Triangles = new int[triangles.Length];
		result.Vertices = new Vector32[usedCount];
		if (this.Normals != null)
		{
			result.Normals = new Vector32[usedCount];
		}
		if (this.TexCoords != null)
		{
			result.TexCoords = new FaceAttribute[usedCount];
		}
		if (this.SecondaryTexCoords != null)
		{
			result.SecondaryTexCoords = new FaceAttribute[usedCount];
		}
		if (this.Colors != null)
		{
			result.Colors = new uint[usedCount];
		}
		if (faceGroups != null)
		{
			result.FaceGroups = (int[])faceGroups.Clone();
		}
		foreach (KeyValuePair<int, int> keyValuePair in dictionary)
		{
			result.Vertices[keyValuePair.Value] = this.Vertices[keyValuePair.Key];
			if (this.Normals != null)
			{
				result.Normals[keyValuePair.Value] = this.Normals[keyValuePair.Key];
			}
			if (this.TexCoords != null)
			{
				result.TexCoords[keyValuePair.Value] = this.TexCoords[keyValuePair.Key];
			}
			if (this.SecondaryTexCoords != null)
			{
				result.SecondaryTexCoords[keyValuePair.Value] = this.SecondaryTexCoords[keyValuePair.Key];
			}
			if (this.Colors != null)
			{
				result.Colors[keyValuePair.Value] = this.Colors[keyValuePair.Key];
			}
		}
		for (int i = 0; i < triangles.Length; i++)
		{
			result.Triangles[i] = dictionary[triangles[i]];
		}
		return result;
	}

	public void Deduplicate()
	{
		int[] triangles;
		int[] faceGroups;
		MeshUtils.FilterDegenerateTriangles(this.Triangles, this.FaceGroups, this.Vertices, out triangles, out faceGroups);
		if (this.FaceMarks != null)
		{
			// Marks are filtered the same way, so they stay in step with the kept triangles.
			MeshUtils.FilterDegenerateTriangles(this.Triangles, Array.ConvertAll(this.FaceMarks, mark => mark ? 1 : 0), this.Vertices, out _, out int[] marks);
			// The marks passed through the helper as 0 or 1 in the face-group slot, with its
			// triangle output discarded. Here they are turned back into bools.
			this.FaceMarks = Array.ConvertAll(marks, mark => mark != 0);
		}
		// Triangles is replaced only after the marks pass, because that pass must filter against
		// the same original array as the first call.
		this.Triangles = triangles;
		this.FaceGroups = faceGroups;
	}

	/// <summary>
	/// When no vertex can be dropped, Reindex returns this and each assignment below writes an
	/// array onto itself. FaceGroups and FaceMarks are kept as they are, since Reindex keeps
	/// triangle count and order.
	/// </summary>
	public void Rebuild()
	{
		TriangleMesh rebuilt = this.Reindex(this.Triangles, this.FaceGroups, true);
		// These static totals add up before and after vertex counts over every Rebuild on any
		// mesh.
		TriangleMesh.totalVerticesBefore += this.Vertices.Length;
		TriangleMesh.totalVerticesAfter += rebuilt.Vertices.Length;
		this.Triangles = rebuilt.Triangles;
		this.Vertices = rebuilt.Vertices;
		this.Normals = rebuilt.Normals;
		this.TexCoords = rebuilt.TexCoords;
		this.SecondaryTexCoords = rebuilt.SecondaryTexCoords;
		this.Colors = rebuilt.Colors;
	}

	public void Orient(bool flag)
	{
		int[] triangles;
		int[] faceGroups;
		// FaceMarks is not passed to the helper and is left as it is.
		MeshUtils.RemoveDuplicateTriangles(this.Triangles, this.FaceGroups, out triangles, out faceGroups, flag);
		this.Triangles = triangles;
		this.FaceGroups = faceGroups;
	}

	/// <summary>
	/// Keeps only triangles whose three indices all differ, judged by index and not by position.
	/// For example, {4, 4, 9} is dropped, while {4, 5, 9} is kept even if vertices 4 and 5
	/// coincide. Vertex arrays are untouched.
	/// </summary>
	public void RemoveDegenerateTriangles()
	{
		List<int> list = new List<int>();
		for (int i = 0; i < this.Triangles.Length; i += 3)
		{
			int index0 = this.Triangles[i];
			int index1 = this.Triangles[i + 1];
			int index2 = this.Triangles[i + 2];
			if (index0 != index1)
			{
				if (index0 != index2)
				{
					if (index1 != index2)
					{
						// Stores the triangle's offset into Triangles, which is a multiple of 3,
						// so dividing by 3 below gives its slot in the per-triangle arrays: offset
						// 6 is triangle 2.
						list.Add(i);
					}
				}
			}
		}
		int[] triangles = new int[list.Count * 3];
		int[] faceGroups = (this.FaceGroups != null) ? new int[list.Count] : null;
		bool[] faceMarks = (this.FaceMarks != null) ? new bool[list.Count] : null;
		for (int j = 0; j < list.Count; j++)
		{
			triangles[j * 3] = this.Triangles[list[j]];
			triangles[j * 3 + 1] = this.Triangles[list[j] + 1];
			triangles[j * 3 + 2] = this.Triangles[list[j] + 2];
			if (this.FaceGroups != null)
			{
				faceGroups[j] = this.FaceGroups[list[j] / 3];
			}
			if (this.FaceMarks != null)
			{
				faceMarks[j] = this.FaceMarks[list[j] / 3];
			}
		}
		this.Triangles = triangles;
		this.FaceGroups = faceGroups;
		this.FaceMarks = faceMarks;
	}

	public void PackAttributes()
	{
		// Colors, FaceGroups and FaceMarks are not passed to the helper.
		MeshUtils.CompactVertexIndices(this.Triangles, this.Vertices, this.Normals, this.TexCoords, this.SecondaryTexCoords);
	}

	/// <summary>
	/// Joins the meshes in list order in two passes: the first checks each part and sums its
	/// lengths, and the second copies each part at running offsets. With keepCoordinates false,
	/// points go through the part's TransformPoint, and normals go through MultiplyDirection and
	/// are then normalized. FaceMarks is not merged, and an empty list gives empty Triangles and
	/// Vertices.
	/// </summary>
	public static TriangleMesh Merge(List<KeyValuePair<Matrix4, TriangleMesh>> meshes, bool keepCoordinates)
	{
		KeyValuePair<Matrix4, TriangleMesh> keyValuePair = default;
		TriangleMesh merged = new TriangleMesh();
		int triangleCount = 0;
		int vertexCount = 0;
		int normalCount = 0;
		int texCoordCount = 0;
		int secondaryTexCoordCount = 0;
		int colorCount = 0;
		int faceGroupCount = 0;
		foreach (KeyValuePair<Matrix4, TriangleMesh> entry in meshes)
		{
			keyValuePair = entry;
			if (keyValuePair.Value.Triangles == null || keyValuePair.Value.Vertices == null)
			{
				throw new Exception(StringResolver.ResolveString(194202388));
			}
			triangleCount += keyValuePair.Value.Triangles.Length;
			vertexCount += keyValuePair.Value.Vertices.Length;
			if (keyValuePair.Value.Normals != null)
			{
				normalCount += keyValuePair.Value.Normals.Length;
			}
			if (keyValuePair.Value.TexCoords != null)
			{
				texCoordCount += keyValuePair.Value.TexCoords.Length;
			}
			if (keyValuePair.Value.SecondaryTexCoords != null)
			{
				secondaryTexCoordCount += keyValuePair.Value.SecondaryTexCoords.Length;
			}
			if (keyValuePair.Value.Colors != null)
			{
				colorCount += keyValuePair.Value.Colors.Length;
			}
			if (keyValuePair.Value.FaceGroups != null)
			{
				faceGroupCount += keyValuePair.Value.FaceGroups.Length;
			}
		}
		merged.Triangles = new int[triangleCount];
		merged.Vertices = new Vector32[vertexCount];
		// An optional array is created at full merged size when any part has one. Parts without it
		// leave default element values in their range.
		if (normalCount > 0)
		{
			merged.Normals = new Vector32[vertexCount];
		}
		if (texCoordCount > 0)
		{
			merged.TexCoords = new FaceAttribute[vertexCount];
		}
		if (secondaryTexCoordCount > 0)
		{
			merged.SecondaryTexCoords = new FaceAttribute[vertexCount];
		}
		if (colorCount > 0)
		{
			merged.Colors = new uint[vertexCount];
		}
		if (faceGroupCount > 0)
		{
			merged.FaceGroups = new int[triangleCount / 3];
		}
		triangleCount = 0;
		vertexCount = 0;
		foreach (KeyValuePair<Matrix4, TriangleMesh> part in meshes)
		{
			for (int i = 0; i < part.Value.Triangles.Length; i++)
			{
				// Each index is shifted by the vertices of earlier parts: if the first part has 4
				// vertices, index 0 of the second part becomes 4.
				merged.Triangles[triangleCount + i] = vertexCount + part.Value.Triangles[i];
			}
			if (keepCoordinates)
			{
				part.Value.Vertices.CopyTo(merged.Vertices, vertexCount);
				if (part.Value.Normals != null)
				{
					part.Value.Normals.CopyTo(merged.Normals, vertexCount);
				}
			}
			else
			{
				for (int j = 0; j < part.Value.Vertices.Length; j++)
				{
					merged.Vertices[j + vertexCount] = part.Key.TransformPoint(part.Value.Vertices[j]);
				}
				if (part.Value.Normals != null)
				{
					for (int k = 0; k < part.Value.Vertices.Length; k++)
					{
						merged.Normals[k + vertexCount] = part.Key.MultiplyDirection(part.Value.Normals[k]).Normalized;
					}
				}
			}
			if (part.Value.TexCoords != null)
			{
				part.Value.TexCoords.CopyTo(merged.TexCoords, vertexCount);
			}
			if (part.Value.SecondaryTexCoords != null)
			{
				part.Value.SecondaryTexCoords.CopyTo(merged.SecondaryTexCoords, vertexCount);
			}
			if (part.Value.Colors != null)
			{
				part.Value.Colors.CopyTo(merged.Colors, vertexCount);
			}
			if (part.Value.FaceGroups != null)
			{
				// triangleCount counts index entries, so after 12 entries this part's face groups
				// start at slot 4.
				part.Value.FaceGroups.CopyTo(merged.FaceGroups, triangleCount / 3);
			}
			triangleCount += part.Value.Triangles.Length;
			vertexCount += part.Value.Vertices.Length;
		}
		return merged;
	}

	/// <summary>
	/// The primary axis is the largest of SizeX, SizeY and SizeZ, and the secondary is the larger of the
	/// other two; Z wins ties.
	/// </summary>
	private void ChooseSplitAxes(BoundingBox2 bounds, out Vector32 primary, out Vector32 secondary)
	{
		primary = new Vector32(0f, 0f, 1f);
		// For example, sizes X 2, Y 5 and Z 3 fail this test but pass Y > Z. That gives primary Y,
		// and since 2 > 3 fails, secondary Z.
		if (bounds.SizeX() > bounds.SizeY() && bounds.SizeX() > bounds.SizeZ())
		{
			primary = new Vector32(1f, 0f, 0f);
			secondary = ((bounds.SizeY() > bounds.SizeZ()) ? new Vector32(0f, 1f, 0f) : new Vector32(0f, 0f, 1f));
			return;
		}
		if (bounds.SizeY() > bounds.SizeZ())
		{
			primary = new Vector32(0f, 1f, 0f);
			secondary = ((bounds.SizeX() > bounds.SizeZ()) ? new Vector32(1f, 0f, 0f) : new Vector32(0f, 0f, 1f));
			return;
		}
		secondary = ((bounds.SizeX() > bounds.SizeY()) ? new Vector32(1f, 0f, 0f) : new Vector32(0f, 1f, 0f));
	}

	/// <summary>
	/// Sorts triangles into parts by face group and compacts each part through Reindex, so each
	/// part has only its own vertices and no face groups. FaceGroups must be non-null, and every
	/// shifted value must be below partCount, or this method throws.
	/// </summary>
	public List<TriangleMesh> SplitByBits(int partCount, int shift)
	{
		List<TriangleMesh> list = new List<TriangleMesh>();
		List<List<int>> parts = new List<List<int>>();
		for (int i = 0; i < partCount; i++)
		{
			parts.Add(new List<int>());
		}
		int position = 0;
		foreach (int group in this.FaceGroups)
		{
			// Group 35 with shift 4 goes to part 2. For a 32-bit value, C# uses only the low five
			// bits of the shift count.
			uint index = (uint)group >> shift;
			parts[(int)index].Add(this.Triangles[position++]);
			parts[(int)index].Add(this.Triangles[position++]);
			parts[(int)index].Add(this.Triangles[position++]);
		}
		for (int j = 0; j < partCount; j++)
		{
			list.Add(this.Reindex(parts[j].ToArray(), null, false));
		}
		return list;
	}

	/// <summary>
	/// Meshes with more than 1500 index entries, which is over 500 triangles, are split once
	/// through the box center along the largest axis. Triangles, FaceGroups and FaceMarks are then
	/// rewritten in place, first half first. Part Start and Count are counted in index entries. The
	/// list stays empty for small meshes or when either half has fewer than 2 triangles.
	/// </summary>
	public List<TriangleMesh.MeshPart> Partition(bool orient, bool reorderStrips)
	{
		Vector33 center = default;
		List<TriangleMesh.MeshPart> list = new List<TriangleMesh.MeshPart>();
		if (this.Triangles.Length > 1500)
		{
			BoundingBox2 bounds = new BoundingBox2();
			BoundingBox2 firstBounds = new BoundingBox2();
			BoundingBox2 secondBounds = new BoundingBox2();
			foreach (Vector32 vertex in this.Vertices)
			{
				bounds.Include(vertex);
			}
			Vector32 axis;
			this.ChooseSplitAxes(bounds, out axis, out _);
			center = bounds.GetCenter();
			float dot = Vector32.FloatDot(axis, center.ToVector32());
			List<int> firstTriangles = new List<int>();
			List<int> secondTriangles = new List<int>();
			List<int> firstGroups = (this.FaceGroups != null) ? new List<int>() : null;
			List<int> secondGroups = (this.FaceGroups != null) ? new List<int>() : null;
			List<bool> firstMarks = (this.FaceMarks != null) ? new List<bool>() : null;
			List<bool> secondMarks = (this.FaceMarks != null) ? new List<bool>() : null;
			for (int j = 0; j < this.Triangles.Length; j += 3)
			{
				int index0 = this.Triangles[j];
				int index1 = this.Triangles[j + 1];
				int index2 = this.Triangles[j + 2];
				float dot0 = Vector32.FloatDot(axis, this.Vertices[index0]);
				float dot1 = Vector32.FloatDot(axis, this.Vertices[index1]);
				float dot2 = Vector32.FloatDot(axis, this.Vertices[index2]);
				float min = Math.Min(dot0, Math.Min(dot1, dot2));
				float max = Math.Max(dot0, Math.Max(dot1, dot2));
				// A triangle goes first when more of its span lies below the center's projection.
				// With center 3 and projections 1, 2 and 6, 3 - 1 = 2 is not greater than 6 - 3 =
				// 3, so the triangle goes second. Ties also go second.
				if (dot - min > max - dot)
				{
					firstBounds.Include(this.Vertices[index0]);
					firstBounds.Include(this.Vertices[index1]);
					firstBounds.Include(this.Vertices[index2]);
					firstTriangles.Add(index0);
					firstTriangles.Add(index1);
					firstTriangles.Add(index2);
					if (this.FaceGroups != null)
					{
						firstGroups.Add(this.FaceGroups[j / 3]);
					}
					if (this.FaceMarks != null)
					{
						firstMarks.Add(this.FaceMarks[j / 3]);
					}
				}
				else
				{
					secondBounds.Include(this.Vertices[index0]);
					secondBounds.Include(this.Vertices[index1]);
					secondBounds.Include(this.Vertices[index2]);
					secondTriangles.Add(index0);
					secondTriangles.Add(index1);
					secondTriangles.Add(index2);
					if (this.FaceGroups != null)
					{
						secondGroups.Add(this.FaceGroups[j / 3]);
					}
					if (this.FaceMarks != null)
					{
						secondMarks.Add(this.FaceMarks[j / 3]);
					}
				}
			}
			// When this check fails, nothing is rewritten and no parts are returned, but strip
			// reordering below still runs.
			if (firstTriangles.Count > 3 && secondTriangles.Count > 3)
			{
				TriangleMesh first = new TriangleMesh();
				first.Triangles = firstTriangles.ToArray();
				first.FaceGroups = ((firstGroups != null) ? firstGroups.ToArray() : null);
				first.FaceMarks = ((firstMarks != null) ? firstMarks.ToArray() : null);
				if (orient)
				{
					first.Orient(false);
				}
				first.Triangles.CopyTo(this.Triangles, 0);
				TriangleMesh second = new TriangleMesh();
				second.Triangles = secondTriangles.ToArray();
				second.FaceGroups = ((secondGroups != null) ? secondGroups.ToArray() : null);
				second.FaceMarks = ((secondMarks != null) ? secondMarks.ToArray() : null);
				if (orient)
				{
					second.Orient(false);
				}
				second.Triangles.CopyTo(this.Triangles, firstTriangles.Count);
				if (this.FaceGroups != null)
				{
					first.FaceGroups.CopyTo(this.FaceGroups, 0);
					// The groups and marks are copied at per-triangle offsets that follow the
					// triangle order just written.
					second.FaceGroups.CopyTo(this.FaceGroups, firstGroups.Count);
				}
				if (this.FaceMarks != null)
				{
					first.FaceMarks.CopyTo(this.FaceMarks, 0);
					second.FaceMarks.CopyTo(this.FaceMarks, firstMarks.Count);
				}
				list.Add(new TriangleMesh.MeshPart
				{
					Start = 0,
					Count = firstTriangles.Count,
					Bounds = firstBounds
				});
				list.Add(new TriangleMesh.MeshPart
				{
					Start = firstTriangles.Count,
					Count = secondTriangles.Count,
					Bounds = secondBounds
				});
			}
		}
		else if (orient)
		{
			// A mesh that is not split is oriented as a whole.
			this.Orient(false);
		}
		if (reorderStrips)
		{
			// Rotates each triangle after the first so that the index closest in value to the
			// previous triangle's last index comes first. A cyclic rotation keeps the winding. For
			// example, previous 10 and {40, 11, 25} give distances 30, 1 and 15, so the triangle
			// becomes {11, 25, 40}. Ties leave the triangle as it is, and each rotation changes
			// the value the next triangle is compared with.
			for (int k = 3; k < this.Triangles.Length - 2; k += 3)
			{
				int previous = this.Triangles[k - 1];
				int index0 = this.Triangles[k];
				int index1 = this.Triangles[k + 1];
				int index2 = this.Triangles[k + 2];
				int distance0 = Math.Abs(index0 - previous);
				int distance1 = Math.Abs(index1 - previous);
				int distance2 = Math.Abs(index2 - previous);
				if (distance1 < distance0 && distance1 < distance2)
				{
					this.Triangles[k] = index1;
					this.Triangles[k + 1] = index2;
					this.Triangles[k + 2] = index0;
				}
				else if (distance2 < distance0 && distance2 < distance1)
				{
					this.Triangles[k] = index2;
					this.Triangles[k + 1] = index0;
					this.Triangles[k + 2] = index1;
				}
			}
		}
		return list;
	}

	/// <summary>
	/// Several hits are sorted by distance from largest to smallest, so the results come from the
	/// hit with the greatest distance. On a miss, faceIndex is -1 and distance keeps its incoming
	/// value, which is never read.
	/// </summary>
	public bool Intersect(Vector32 origin, Vector32 direction, ref float distance, out int faceIndex, bool testBackFaces)
	{
		MeshRayCaster.RayHit[] hits;
		if (MeshRayCaster.CastRay(TriangleMesh.ToPoints(this.Vertices), TriangleMesh.ToTriangles(this.Triangles), origin.ToVector33(), direction.ToVector33(), out hits, testBackFaces))
		{
			if (hits.Length > 1)
			{
				MeshRayCaster.RayHit[] source = hits;
				Func<MeshRayCaster.RayHit, double> keySelector;
				// The selector is created once, cached in a ScoreSelector static field and reused
				// on later calls.
				if ((keySelector = TriangleMesh.ScoreSelector.PrimaryScore) == null)
				{
					keySelector = (TriangleMesh.ScoreSelector.PrimaryScore = ((MeshRayCaster.RayHit hit) => hit.distance));
				}
				hits = source.OrderByDescending(keySelector).ToArray<MeshRayCaster.RayHit>();
			}
			distance = (float)hits[0].distance;
			faceIndex = hits[0].faceIndex;
			return true;
		}
		faceIndex = -1;
		return false;
	}

	/// <summary>
	/// Works like the overload above but reports only the distance, sorting by distance through the
	/// SecondaryScore selector.
	/// </summary>
	public bool Intersect(Vector32 origin, Vector32 direction, ref float distance, bool testBackFaces)
	{
		MeshRayCaster.RayHit[] hits;
		if (MeshRayCaster.CastRay(TriangleMesh.ToPoints(this.Vertices), TriangleMesh.ToTriangles(this.Triangles), origin.ToVector33(), direction.ToVector33(), out hits, testBackFaces))
		{
			if (hits.Length > 1)
			{
				MeshRayCaster.RayHit[] source = hits;
				Func<MeshRayCaster.RayHit, double> keySelector;
				if ((keySelector = TriangleMesh.ScoreSelector.SecondaryScore) == null)
				{
					keySelector = (TriangleMesh.ScoreSelector.SecondaryScore = TriangleMesh.ScoreSelector.Instance.SelectScore);
				}
				hits = source.OrderByDescending(keySelector).ToArray<MeshRayCaster.RayHit>();
			}
			distance = (float)hits[0].distance;
			return true;
		}
		return false;
	}

	public bool Intersect(Vector32 origin, Vector32 direction, bool testBackFaces)
	{
		return MeshRayCaster.CastRay(TriangleMesh.ToPoints(this.Vertices), TriangleMesh.ToTriangles(this.Triangles), origin.ToVector33(), direction.ToVector33(), out _, testBackFaces);
	}

	/// <summary>
	/// The hits are passed back as CastRay returns them, without the sorting the other overloads
	/// do.
	/// </summary>
	public bool Intersect(Vector32 origin, Vector32 direction, out MeshRayCaster.RayHit[] hits, bool testBackFaces)
	{
		return MeshRayCaster.CastRay(TriangleMesh.ToPoints(this.Vertices), TriangleMesh.ToTriangles(this.Triangles), origin.ToVector33(), direction.ToVector33(), out hits, testBackFaces);
	}

	/// <summary>
	/// Makes one Triangle per three entries, so a length that isn't a multiple of 3 throws on the
	/// last group.
	/// </summary>
	private static List<TriangleMesh2.Triangle> ToTriangles(int[] triangles)
	{
		List<TriangleMesh2.Triangle> list = new List<TriangleMesh2.Triangle>();
		for (int i = 0; i < triangles.Length; i += 3)
		{
			list.Add(new TriangleMesh2.Triangle(triangles[i], triangles[i + 1], triangles[i + 2]));
		}
		return list;
	}

	private static List<Vector33> ToPoints(Vector32[] vertices)
	{
		List<Vector33> list = new List<Vector33>();
		foreach (Vector32 vertex in vertices)
		{
			list.Add(vertex.ToVector33());
		}
		return list;
	}

	/// <summary>
	/// Each triangle is stored as three vertex indices, whose order sets the winding that
	/// ComputeNormals uses.
	/// </summary>
	public int[] Triangles;

	public Vector32[] Vertices;

	/// <summary>
	/// Normals, TexCoords, SecondaryTexCoords and Colors are optional; each present array holds one
	/// entry per vertex.
	/// </summary>
	public Vector32[] Normals;

	public FaceAttribute[] TexCoords;

	public FaceAttribute[] SecondaryTexCoords;

	public uint[] Colors;

	/// <summary>
	/// FaceGroups and FaceMarks are optional; each present array holds one entry per triangle, in
	/// Triangles order.
	/// </summary>
	public int[] FaceGroups;

	public bool[] FaceMarks;

	private static int totalVerticesBefore = 0;

	private static int totalVerticesAfter = 0;

	/// <summary>
	/// Holds the cached key selectors for the sorting Intersect overloads; both selectors return
	/// the hit's distance.
	/// </summary>
	[Serializable]
	private sealed class ScoreSelector
	{
		internal double SelectScore(MeshRayCaster.RayHit hit)
		{
			return hit.distance;
		}

		public static readonly TriangleMesh.ScoreSelector Instance = new TriangleMesh.ScoreSelector();

		public static Func<MeshRayCaster.RayHit, double> PrimaryScore;

		public static Func<MeshRayCaster.RayHit, double> SecondaryScore;
	}

	/// <summary>
	/// A range of Triangles produced by Partition. Start and Count are in index entries, three per
	/// triangle, and Bounds covers the vertices of that range.
	/// </summary>
	public sealed class MeshPart
	{
		public int Start;

		public int Count;

		public BoundingBox2 Bounds;
	}
}
