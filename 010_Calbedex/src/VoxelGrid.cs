/*
 * Spatial index over a box of equal-sized cubic cells, each optionally holding a list of integer
 * indices. Load reads a version-3 stream into the cell array, records the header values and stores
 * the caller's offset; queries turn world positions into grid space by adding Offset and
 * subtracting the three absolute offsets. CollectAlongRay walks cell by cell along a ray and
 * CollectInVolume scans the cells under a frustum, each returning the union of indices of the
 * cells it keeps. MatchesFilter compares the stored LOD header values with the caller's.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

internal sealed class VoxelGrid
{
	private sealed class VoxelCell
	{
		public Vector33 Center;

		/// <summary>
		/// Cell center is shifted into world space by Load; indices may repeat if the stream lists
		/// them twice.
		/// </summary>
		public List<int> Indices = new List<int>();

		public void AddIndex(int pid)
		{
			Indices.Add(pid);
		}
	}

	/// <summary>
	/// Null entries mark cells with no indices; both queries skip them.
	/// </summary>
	private VoxelCell[,,] blocks;

	private int xAbsOffset;

	private int yAbsOffset;

	private int zAbsOffset;

	private ushort blockGridSize;

	/// <summary>
	/// Half the cell's space diagonal, used as the radius of a sphere enclosing a cell.
	/// </summary>
	private double blockSuperDiagonalLength;

	private ushort xBlocks;

	private ushort yBlocks;

	private ushort zBlocks;

	private Vector33 Offset;

	private int VERSION;

	private int target_LOD_numPts;

	private int target_LOD_lvlsToTraverse;

	private int numLOD;

	/// <summary>
	/// Finds the start cell, entering the grid box first when the start lies outside, then at each
	/// step crosses the nearest cell boundary on any axis until it leaves the grid or the crossing
	/// lies beyond length. Returns an empty set when the ray misses the grid.
	/// </summary>
	public ISet<int> CollectAlongRay(Vector33 start, Vector33 dir, float length)
	{
		HashSet<int> hashSet = new HashSet<int>();
		Vector33 dVector = AbsOffset(start);
		int num = (int)(dVector.X / blockGridSize);
		int num2 = (int)(dVector.Y / blockGridSize);
		int num3 = (int)(dVector.Z / blockGridSize);
		if (!IsInsideGrid(num, num2, num3))
		{
			Vector33? dVector2 = DistanceFieldToLineSegment(dVector, dir, new Vector33(xBlocks * blockGridSize, yBlocks * blockGridSize, zBlocks * blockGridSize), default(Vector33));
			if (!dVector2.HasValue)
			{
				return hashSet;
			}
			dVector = dVector2.Value;
			// The entry point can lie on the far face of the box, so each cell index is clamped
			// into the grid.
			num = System.Math.Max(0, System.Math.Min(xBlocks - 1, (int)(dVector.X / blockGridSize)));
			num2 = System.Math.Max(0, System.Math.Min(yBlocks - 1, (int)(dVector.Y / blockGridSize)));
			num3 = System.Math.Max(0, System.Math.Min(zBlocks - 1, (int)(dVector.Z / blockGridSize)));
		}
		VoxelCell block = blocks[num, num2, num3];
		Vector33 pos = new Vector33((num + 0.5) * blockGridSize, (num2 + 0.5) * blockGridSize, (num3 + 0.5) * blockGridSize);
		if (block != null)
		{
			hashSet.UnionWith(block.Indices);
		}
		int num4 = System.Math.Sign(dir.X);
		int num5 = System.Math.Sign(dir.Y);
		int num6 = System.Math.Sign(dir.Z);
		// Ray distances to the first cell boundary on each axis; an axis with no direction gets
		// double.MaxValue so it is never the nearest.
		double val = AxisCorrectionFactor(num4, dir.X, dVector.X, pos.X);
		double val2 = AxisCorrectionFactor(num5, dir.Y, dVector.Y, pos.Y);
		double val3 = AxisCorrectionFactor(num6, dir.Z, dVector.Z, pos.Z);
		// Ray distance to cross one whole cell on that axis, e.g. cell size 4 with dir.X 0.5 gives
		// 8.
		double num7 = blockGridSize / dir.X * num4;
		double num8 = blockGridSize / dir.Y * num5;
		double num9 = blockGridSize / dir.Z * num6;
		int num10;
		// Stop index per axis: one past the last cell when moving up, -1 when moving down or not
		// at all.
		if (num4 <= 0)
		{
			num10 = -1;
		}
		else
		{
			ushort xBlocks2 = xBlocks;
			num10 = xBlocks2;
		}
		int num11 = num10;
		int num12;
		if (num5 <= 0)
		{
			num12 = -1;
		}
		else
		{
			ushort xBlocks2 = yBlocks;
			num12 = xBlocks2;
		}
		int num13 = num12;
		int num14;
		if (num6 <= 0)
		{
			num14 = -1;
		}
		else
		{
			ushort xBlocks2 = zBlocks;
			num14 = xBlocks2;
		}
		int num15 = num14;
		while (true)
		{
			// X steps only when its boundary is strictly nearest; ties go to Y over X and to Z
			// over both.
			if (val < val2)
			{
				if (val < val3)
				{
					num += num4;
					// Stops on leaving the grid or when the boundary just crossed lies beyond the
					// requested length.
					if (num == num11 || val > length)
					{
						break;
					}
					val += num7;
				}
				else
				{
					num3 += num6;
					if (num3 == num15 || val3 > length)
					{
						break;
					}
					val3 += num9;
				}
			}
			else if (val2 < val3)
			{
				num2 += num5;
				if (num2 == num13 || val2 > length)
				{
					break;
				}
				val2 += num8;
			}
			else
			{
				num3 += num6;
				if (num3 == num15 || val3 > length)
				{
					break;
				}
				val3 += num9;
			}
			VoxelCell block2 = blocks[num, num2, num3];
			if (block2 != null)
			{
				hashSet.UnionWith(block2.Indices);
			}
		}
		return hashSet;
	}

	private bool IsInsideGrid(int x, int y, int z)
	{
		if (x < 0 || y < 0 || z < 0 || x >= xBlocks || y >= yBlocks || z >= zBlocks)
		{
			return false;
		}
		return z < this.zBlocks;
	}

	private Vector33 AbsOffset(Vector33 pos)
	{
		// World to grid space: add Offset, then subtract the absolute offsets.
		Vector33 pos2 = applyOffsetAndRotation(pos);
		return removeRotation(pos2);
	}

	private Vector33 removeRotation(Vector33 pos)
	{
		return new Vector33(pos.X - xAbsOffset, pos.Y - yAbsOffset, pos.Z - zAbsOffset);
	}

	private Vector33 applyOffsetAndRotation(Vector33 pos)
	{
		return pos + Offset;
	}

	/// <summary>
	/// Converts the frustum corners to cell coordinates to get a clamped range of cells, then keeps
	/// each non-empty cell whose enclosing sphere meets the frustum and that no plane in culls
	/// places behind it.
	/// </summary>
	public ISet<int> CollectInVolume(Frustum queryArea, List<Obstacle> culls)
	{
		Vector33 dVector = default(Vector33);
		dVector.X = double.MaxValue;
		dVector.Y = double.MaxValue;
		dVector.Z = double.MaxValue;
		Vector33 dVector2 = dVector;
		dVector = default(Vector33);
		dVector.X = double.MinValue;
		dVector.Y = double.MinValue;
		dVector.Z = double.MinValue;
		Vector33 dVector3 = dVector;
		foreach (Vector33 item in queryArea.GetCorners())
		{
			Vector33 dVector4 = item + Offset;
			dVector2.X = System.Math.Min(dVector2.X, (dVector4.X - xAbsOffset) / blockGridSize);
			dVector2.Y = System.Math.Min(dVector2.Y, (dVector4.Y - yAbsOffset) / blockGridSize);
			dVector2.Z = System.Math.Min(dVector2.Z, (dVector4.Z - zAbsOffset) / blockGridSize);
			dVector3.X = System.Math.Max(dVector3.X, (dVector4.X - xAbsOffset) / blockGridSize);
			dVector3.Y = System.Math.Max(dVector3.Y, (dVector4.Y - yAbsOffset) / blockGridSize);
			dVector3.Z = System.Math.Max(dVector3.Z, (dVector4.Z - zAbsOffset) / blockGridSize);
		}
		// Lower bounds truncate and upper bounds round up and are exclusive, so a corner range of
		// 1.3 to 3.2 scans cells 1, 2 and 3.
		int num = System.Math.Max(0, (int)dVector2.X);
		int num2 = System.Math.Max(0, (int)dVector2.Y);
		int num3 = System.Math.Max(0, (int)dVector2.Z);
		int num4 = System.Math.Min(xBlocks, (int)System.Math.Ceiling(dVector3.X));
		int num5 = System.Math.Min(yBlocks, (int)System.Math.Ceiling(dVector3.Y));
		int num6 = System.Math.Min(zBlocks, (int)System.Math.Ceiling(dVector3.Z));
		HashSet<int> hashSet = new HashSet<int>();
		for (int i = num; i < num4; i++)
		{
			for (int j = num2; j < num5; j++)
			{
				for (int k = num3; k < num6; k++)
				{
					VoxelCell block = blocks[i, j, k];
					if (block != null && queryArea.IntersectsSphere(block.Center, blockSuperDiagonalLength) && !culls.Any((Obstacle c) => DistanceToCenter(block, c) < 0.0))
					{
						hashSet.UnionWith(block.Indices);
					}
				}
			}
		}
		return hashSet;
	}

	private double DistanceToCenter(VoxelCell block, Obstacle plane)
	{
		// Cell center dotted with the plane's X, Y, Z plus W, padded by half a cell; a negative
		// result means the center lies more than half a cell behind the plane.
		return (double)block.Center.Dot(new Vector33(plane.X, plane.Y, plane.Z)) + plane.W + blockGridSize * 0.5;
	}

	/// <summary>
	/// Reads a 4-byte version and accepts only 3; afterwards each cell center is shifted by
	/// subtracting offset so it lines up with the world space that queries use.
	/// </summary>
	public static VoxelGrid Load(Stream stream, Vector33 offset)
	{
		byte[] array = new byte[4];
		stream.Read(array, 0, 4);
		int num = BitConverter.ToInt32(array, 0);
		switch (num)
		{
		case 3:
		{
			VoxelGrid aqpQueryEngine = FromStreamV3(stream);
			aqpQueryEngine.VERSION = num;
			aqpQueryEngine.Offset = offset;
			VoxelCell[,,] array2 = aqpQueryEngine.blocks;
			int upperBound = array2.GetUpperBound(0);
			int upperBound2 = array2.GetUpperBound(1);
			int upperBound3 = array2.GetUpperBound(2);
			for (int num2 = array2.GetLowerBound(0); num2 <= upperBound; num2++)
			{
				for (int i = array2.GetLowerBound(1); i <= upperBound2; i++)
				{
					for (int j = array2.GetLowerBound(2); j <= upperBound3; j++)
					{
						VoxelCell block = array2[num2, i, j];
						if (block != null)
						{
							block.Center -= offset;
						}
					}
				}
			}
			return aqpQueryEngine;
		}
		default:
			throw new NotImplementedException($"Unsupported .aqp of version '{num}'");
		}
	}

	/// <summary>
	/// The 32-byte header holds three ints of LOD values, three int absolute offsets, the ushort
	/// cell size and three ushort cell counts. Each following record gives three ushort cell
	/// coordinates and then ushort indices ended by ushort.MaxValue, so an index can be at most
	/// 65534.
	/// </summary>
	private static VoxelGrid FromStreamV3(Stream stream)
	{
		VoxelGrid aqpQueryEngine = new VoxelGrid();
		byte[] array = new byte[32];
		StreamExtensions.ReadExactly(stream, array, array.Length, 0);
		aqpQueryEngine.target_LOD_numPts = BitConverter.ToInt32(array, 0);
		aqpQueryEngine.target_LOD_lvlsToTraverse = BitConverter.ToInt32(array, 4);
		aqpQueryEngine.numLOD = BitConverter.ToInt32(array, 8);
		int xAbsOffset = BitConverter.ToInt32(array, 12);
		int yAbsOffset = BitConverter.ToInt32(array, 16);
		int zAbsOffset = BitConverter.ToInt32(array, 20);
		ushort blockGridSize = BitConverter.ToUInt16(array, 24);
		aqpQueryEngine.blockGridSize = blockGridSize;
		aqpQueryEngine.xBlocks = BitConverter.ToUInt16(array, 26);
		aqpQueryEngine.yBlocks = BitConverter.ToUInt16(array, 28);
		aqpQueryEngine.zBlocks = BitConverter.ToUInt16(array, 30);
		aqpQueryEngine.xAbsOffset = xAbsOffset;
		aqpQueryEngine.yAbsOffset = yAbsOffset;
		aqpQueryEngine.zAbsOffset = zAbsOffset;
		VoxelCell[,,] array2 = new VoxelCell[aqpQueryEngine.xBlocks, aqpQueryEngine.yBlocks, aqpQueryEngine.zBlocks];
		// Records are read while ReadExactly returns more than 0 for the six coordinate bytes.
		while (StreamExtensions.ReadExactly(stream, array, 6, 0) > 0)
		{
			ushort num = BitConverter.ToUInt16(array, 0);
			ushort num2 = BitConverter.ToUInt16(array, 2);
			ushort num3 = BitConverter.ToUInt16(array, 4);
			if (num >= aqpQueryEngine.xBlocks || num2 >= aqpQueryEngine.yBlocks || num3 >= aqpQueryEngine.zBlocks)
			{
				throw new InvalidDataException($"Voxel block ({num}, {num2}, {num3}) lies outside the grid of {aqpQueryEngine.xBlocks}x{aqpQueryEngine.yBlocks}x{aqpQueryEngine.zBlocks} blocks");
			}
			StreamExtensions.ReadExactly(stream, array, 2, 0);
			ushort num4 = BitConverter.ToUInt16(array, 0);
			while (num4 != ushort.MaxValue)
			{
				if (array2[num, num2, num3] == null)
				{
					// A cell is created on its first index, e.g. cell (1,0,0) with size 4 and zero
					// offsets is centered at (6,2,2).
					array2[num, num2, num3] = new VoxelCell
					{
						Center = new Vector33((double)(num + 0.5f), (double)(num2 + 0.5f), (double)(num3 + 0.5f)) * blockGridSize + new Vector33(xAbsOffset, yAbsOffset, zAbsOffset)
					};
				}
				array2[num, num2, num3].AddIndex(num4);
				StreamExtensions.ReadExactly(stream, array, 2, 0);
				num4 = BitConverter.ToUInt16(array, 0);
			}
		}
		// sqrt(3*(size/2)^2), e.g. size 4 gives about 3.46.
		aqpQueryEngine.blockSuperDiagonalLength = System.Math.Sqrt(blockGridSize * 0.5 * (blockGridSize * 0.5) * 3.0);
		aqpQueryEngine.blocks = array2;
		return aqpQueryEngine;
	}

	public bool MatchesFilter(int target_LOD_numPts, int lod, int target_LOD_lvlsToTraverse)
	{
		// True only for a version-3 grid whose three stored LOD values all match.
		if (VERSION == 3 && this.target_LOD_numPts == target_LOD_numPts && lod == numLOD)
		{
			return this.target_LOD_lvlsToTraverse == target_LOD_lvlsToTraverse;
		}
		return false;
	}

	/// <summary>
	/// Slab test: computes per-axis entry and exit distances along direction B from origin A,
	/// returning the entry point when the latest entry is not after the earliest exit and the exit
	/// is not behind A. Vector33.Min and Vector33.Max sort the two corners, so their order does not
	/// matter.
	/// </summary>
	private Vector33? DistanceFieldToLineSegment(Vector33 A, Vector33 B, Vector33 Min, Vector33 Max)
	{
		Vector33 normInvDir = default(Vector33);
		normInvDir.X = 1.0 / B.X;
		normInvDir.Y = 1.0 / B.Y;
		normInvDir.Z = 1.0 / B.Z;
		Vector33 invOrigin = InvApply(Min - A, normInvDir);
		Vector33 invOrigin2 = InvApply(Max - A, normInvDir);
		Vector33 invOrigin3 = Vector33.Min(invOrigin, invOrigin2);
		invOrigin2 = Vector33.Max(invOrigin, invOrigin2);
		invOrigin = invOrigin3;
		double val = System.Math.Min(System.Math.Min(invOrigin2.X, invOrigin2.Y), invOrigin2.Z);
		double num = System.Math.Max(System.Math.Max(invOrigin.X, invOrigin.Y), invOrigin.Z);
		if (!(val >= num) || val < 0.0)
		{
			return null;
		}
		double num2 = num;
		return num2 * B + A;
	}

	private Vector33 InvApply(Vector33 origin, Vector33 normInvDir)
	{
		Vector33 pos = origin;
		return new Vector33(pos.X * normInvDir.X, pos.Y * normInvDir.Y, origin.Z * normInvDir.Z);
	}

	private double AxisCorrectionFactor(int sx, double dx, double or, double cx)
	{
		if (sx == 0)
		{
			return double.MaxValue;
		}
		// Distance along the ray from origin coordinate or to the cell face at cx plus half a cell
		// in the step direction, e.g. cx 6, size 4, or 5, dx 0.5 gives (8-5)/0.5 = 6.
		double val = (cx + sx * blockGridSize / 2 - or) / dx;
		return System.Math.Abs(val);
	}
}
