using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

internal sealed class MeshRayCaster
{
	private MeshRayCaster(List<Vector33> vertices, List<TriangleMesh2.Triangle> triangles)
	{
		this.vertices = vertices;
		this.triangles = triangles;
	}

	/// <summary>
	/// This is an edge and cross-product ray-triangle test. The second argument is the point
	/// subtracted from the vertices, and the first is the vector crossed with the edges. A zero
	/// determinant means that vector lies in the triangle's plane, so there is no single hit. u and
	/// v are barycentric weights, and hits exactly on an edge count. Only distances of zero or more
	/// are returned, so faces behind the start point are ignored.
	/// </summary>
	private double? IntersectTriangle(Vector33 origin, Vector33 direction, Vector33 vertex0, Vector33 vertex1, Vector33 vertex2)
	{
		Vector33 basePoint = vertex0;
		Vector33 edge1 = vertex1;
		edge1.X -= basePoint.X;
		edge1.Y -= basePoint.Y;
		edge1.Z -= basePoint.Z;
		Vector33 edge2 = vertex2;
		edge2.X -= basePoint.X;
		edge2.Y -= basePoint.Y;
		edge2.Z -= basePoint.Z;
		double px = origin.Y * edge2.Z - origin.Z * edge2.Y;
		double py = origin.Z * edge2.X - origin.X * edge2.Z;
		double pz = origin.X * edge2.Y - origin.Y * edge2.X;
		double determinant = px * edge1.X + py * edge1.Y + pz * edge1.Z;
		if (determinant == 0.0)
		{
			return null;
		}
		double inverseDeterminant = 1.0 / determinant;
		double tx = direction.X - basePoint.X;
		double ty = direction.Y - basePoint.Y;
		double tz = direction.Z - basePoint.Z;
		double u = inverseDeterminant * (tx * px + ty * py + tz * pz);
		if (u < 0.0 || u > 1.0)
		{
			return null;
		}
		double qx = ty * edge1.Z - tz * edge1.Y;
		double qy = tz * edge1.X - tx * edge1.Z;
		double qz = tx * edge1.Y - ty * edge1.X;
		double v = inverseDeterminant * (origin.X * qx + origin.Y * qy + origin.Z * qz);
		if (v < 0.0 || u + v > 1.0)
		{
			return null;
		}
		double distance = inverseDeterminant * (edge2.X * qx + edge2.Y * qy + edge2.Z * qz);
		if (distance >= 0.0)
		{
			return distance;
		}
		return null;
	}

	/// <summary>
	/// First tests the triangle (First, Second, Third). For a quad it then tests the other half
	/// (Third, Fourth, First), so both halves share the diagonal from Third to First.
	/// </summary>
	private double? IntersectFace(Vector33 origin, Vector33 direction, TriangleMesh2.Triangle face)
	{
		double? hit = this.IntersectTriangle(origin, direction, this.vertices[face.First()], this.vertices[face.Second()], this.vertices[face.Third()]);
		double? result;
		if (hit != null)
		{
			result = hit;
		}
		else if (face.IsQuad())
		{
			result = this.IntersectTriangle(origin, direction, this.vertices[face.Third()], this.vertices[face.Fourth()], this.vertices[face.First()]);
		}
		else
		{
			result = null;
		}
		return result;
	}

	/// <summary>
	/// Covers faces from start up to, but not including, end. Quads use the plane test, and all
	/// other faces use the triangle test. Each hit records its face index and its distance before
	/// rescaling.
	/// </summary>
	private List<MeshRayCaster.RayHit> IntersectRange(Vector33 origin, Vector33 direction, int start, int end)
	{
		List<MeshRayCaster.RayHit> hits = new List<MeshRayCaster.RayHit>();
		for (int index = start; index < end; index++)
		{
			TriangleMesh2.Triangle face = this.triangles[index];
			double? distance;
			if (!face.IsQuad())
			{
				Vector33 rayOrigin = origin;
				Vector33 rayDirection = direction;
				List<Vector33> firstList = this.vertices;
				face = this.triangles[index];
				Vector33 vertex0 = firstList[face.First()];
				List<Vector33> secondList = this.vertices;
				face = this.triangles[index];
				Vector33 vertex1 = secondList[face.Second()];
				List<Vector33> thirdList = this.vertices;
				face = this.triangles[index];
				distance = this.IntersectTriangle(rayOrigin, rayDirection, vertex0, vertex1, thirdList[face.Third()]);
			}
			else
			{
				distance = this.IntersectQuad(origin, direction, this.triangles[index]);
			}
			double? found = distance;
			double? check = found;
			if (check != null)
			{
				List<MeshRayCaster.RayHit> target = hits;
				MeshRayCaster.RayHit hit = new MeshRayCaster.RayHit();
				hit.distance = found.Value;
				hit.faceIndex = index;
				target.Add(hit);
			}
		}
		return hits;
	}

	/// <summary>
	/// Quads are tested against their averaged plane instead of being split into two triangles. A
	/// degenerate normal (zero length) or a vector almost parallel to the plane (below 1E-20) gives
	/// no hit.
	/// </summary>
	private double? IntersectQuad(Vector33 origin, Vector33 direction, TriangleMesh2.Triangle face)
	{
		Vector33 p0 = this.vertices[face.First()];
		Vector33 p1 = this.vertices[face.Second()];
		Vector33 p2 = this.vertices[face.Third()];
		Vector33 p3 = this.vertices[face.Fourth()];
		Vector33 normal = Vector33.Cross(p1 - p0, p2 - p0) + Vector33.Cross(p2 - p0, p3 - p0);
		double length = normal.Length();
		if (length == 0.0)
		{
			return null;
		}
		normal *= 1.0 / length;
		double denominator = normal.Dot(origin);
		if (Math.Abs(denominator) < 1E-20)
		{
			return null;
		}
		Vector33 toVertex = p0 - direction;
		double distance = toVertex.Dot(normal) / denominator;
		if (distance < 0.0)
		{
			return null;
		}
		Vector33 hitPoint = direction + distance * origin;
		// The points are projected onto the coordinate plane that drops the largest normal
		// component. This keeps the 2D shape as large as possible and avoids dividing by near-zero
		// terms.
		double maxComponent = Math.Max(Math.Abs(normal.X), Math.Max(Math.Abs(normal.Y), Math.Abs(normal.Z)));
		Point2D[] projected;
		if (Math.Abs(normal.X) == maxComponent)
		{
			projected = new Point2D[]
			{
				p0.YZ,
				p1.YZ,
				p2.YZ,
				p3.YZ,
				hitPoint.YZ
			};
		}
		else if (Math.Abs(normal.Y) == maxComponent)
		{
			projected = new Point2D[]
			{
				p0.XZ,
				p1.XZ,
				p2.XZ,
				p3.XZ,
				hitPoint.XZ
			};
		}
		else
		{
			projected = new Point2D[]
			{
				p0.XY,
				p1.XY,
				p2.XY,
				p3.XY,
				hitPoint.XY
			};
		}
		// The point is inside when the cross products against all four edges share one sign. Zero
		// results are skipped, so points on an edge or a corner count as hits. The quad is assumed
		// convex with its vertices in order.
		int sign = 0;
		for (int i = 0; i < 4; i++)
		{
			int currentSign = Math.Sign(Point2D.vhx(projected[(i + 1) % 4] - projected[i], projected[4] - projected[i]));
			if (sign == 0)
			{
				sign = currentSign;
			}
			if (currentSign != 0 && currentSign != sign)
			{
				return null;
			}
		}
		return new double?(distance);
	}

	/// <summary>
	/// Returns false with an empty array, without touching the mesh, when either vector fails its
	/// own check. Otherwise it returns true only if at least one face was hit.
	/// </summary>
	public static bool CastRay(List<Vector33> vertices, List<TriangleMesh2.Triangle> triangles, Vector33 origin, Vector33 direction, out MeshRayCaster.RayHit[] hits, bool parallel)
	{
		if (!direction.IsValidCoordinate() || !origin.IsValidCoordinate())
		{
			hits = new MeshRayCaster.RayHit[0];
			return false;
		}
		return new MeshRayCaster(vertices, triangles).CastRay(origin, direction, out hits, parallel);
	}

	private bool CastRay(Vector33 origin, Vector33 direction, out MeshRayCaster.RayHit[] hits, bool parallel)
	{
		MeshRayCaster.RayContext context = new MeshRayCaster.RayContext();
		context.caster = this;
		context.origin = origin;
		context.direction = direction;
		// The second vector is scaled by the reciprocal of this value before the faces are tested.
		// Each distance is then divided by the same value, so for example a hit 10 units out along
		// a vector scaled down by 5 comes back as 2. A zero value here gives infinities and NaNs
		// rather than an exception.
		double length = context.origin.Length();
		context.origin *= 1.0 / length;
		int chunkSize = 40000;
		// Meshes under 40000 faces, or calls with parallel off, run on the calling thread, and
		// hits come back in face-index order. Larger meshes are split into chunks of 40000. For
		// 100000 faces the chunks are [0,40000), [40000,80000) and [80000,100000).
		if (!parallel || this.triangles.Count < chunkSize)
		{
			hits = this.IntersectRange(context.origin, context.direction, 0, this.triangles.Count).ToArray<MeshRayCaster.RayHit>();
		}
		else
		{
			TaskScheduler scheduler = new TaskScheduler(false, int.MaxValue);
			context.hits = new List<MeshRayCaster.RayHit>();
			for (int start = 0; start < this.triangles.Count; start += chunkSize)
			{
				MeshRayCaster.ChunkWorker worker = new MeshRayCaster.ChunkWorker();
				worker.context = context;
				worker.chunkStart = start;
				worker.chunkEnd = Math.Min(this.triangles.Count, start + chunkSize);
				scheduler.QueueWorkItem(new WaitCallback(worker.ProcessChunk));
			}
			// Every chunk must finish before the shared list is copied, or hits from later chunks
			// would be lost. In the parallel path the order of hits follows chunk completion, not
			// face index.
			scheduler.WaitAll(0);
			hits = context.hits.ToArray();
		}
		for (int i = 0; i < hits.Length; i++)
		{
			hits[i].distance /= length;
		}
		return hits.Length != 0;
	}

	private List<Vector33> vertices;

	private List<TriangleMesh2.Triangle> triangles;

	private sealed class ChunkWorker
	{
		internal void ProcessChunk(object state)
		{
			List<MeshRayCaster.RayHit> found = this.context.caster.IntersectRange(this.context.origin, this.context.direction, this.chunkStart, this.chunkEnd);
			// Workers append to one shared list at the same time, so the list must be locked
			// during AddRange.
			lock (this.context.hits)
			{
				this.context.hits.AddRange(found);
			}
		}

		public int chunkStart;

		public int chunkEnd;

		public MeshRayCaster.RayContext context;
	}

	private sealed class RayContext
	{
		public MeshRayCaster caster;

		public Vector33 origin;

		public Vector33 direction;

		public List<MeshRayCaster.RayHit> hits;
	}

	public sealed class RayHit
	{
		public double distance;

		public int faceIndex;
	}
}
