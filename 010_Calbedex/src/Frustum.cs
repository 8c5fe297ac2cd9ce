using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

internal sealed partial class Frustum
{
	private double left;

	private double right;

	private double bottom;

	private double top;

	private double near;

	private double far;

	private double farScale;

	public Vector33 Eye;

	public Vector33 Target;

	public Vector33 Up;

	private Vector33 nearTopRight;

	private Vector33 nearTopLeft;

	private Vector33 nearBottomLeft;

	private Vector33 nearBottomRight;

	private Vector33 farTopRight;

	private Vector33 farTopLeft;

	private Vector33 farBottomLeft;

	private Vector33 farBottomRight;

	private Vector33 nearNormal;

	private Vector33 farNormal;

	private Vector33 leftNormal;

	private Vector33 rightNormal;

	private Vector33 topNormal;

	private Vector33 bottomNormal;

	private double nearDistance;

	private double farDistance;

	private double leftDistance;

	private double rightDistance;

	private double topDistance;

	private double bottomDistance;

	private Vector33 forward;

	private Vector33 upward;

	private Vector33 side;

	public Vector33 GetEye()
	{
		return Eye;
	}

	public void SetFrustum(double left, double right, double bottom, double top, double near, double far, bool orthographic)
	{
		this.left = left;
		this.right = right;
		this.bottom = bottom;
		this.top = top;
		this.near = near;
		this.far = far;
		// Far corners are the near rectangle scaled by farScale. Orthographic keeps the same size
		// (1.0). Perspective grows with depth, so near 1 and far 100 give 100 times the near
		// extents. near must not be zero here.
		farScale = (orthographic ? 1.0 : (far / near));
	}

	public void SetFrustum(Matrix4 projection)
	{
		Matrix4 inverse = Matrix4.Invert(projection);
		double nearDepth = inverse.TransformPoint(new Vector33(0.0, 0.0, 0.0)).Z;
		double farDepth = inverse.TransformPoint(new Vector33(0.0, 0.0, 1.0)).Z;
		// When the inverse maps depth 0 further from the eye than depth 1, the projection runs
		// depth backwards. The two depths are swapped so nearDepth is always the closer plane, and
		// nearZ and farZ pick the matching clip-space depth for the edge samples.
		bool swapped = 0.0 - farDepth < 0.0 - nearDepth;
		if (swapped)
		{
			double temp = nearDepth;
			nearDepth = farDepth;
			farDepth = temp;
		}

		double nearZ = (swapped ? 1 : 0);
		double farZ = (swapped ? 0 : 1);
		double nearLeft = inverse.TransformPoint(new Vector33(-1.0, 0.0, nearZ)).X;
		double nearRight = inverse.TransformPoint(new Vector33(1.0, 0.0, nearZ)).X;
		double nearBottom = inverse.TransformPoint(new Vector33(0.0, -1.0, nearZ)).Y;
		double nearTop = inverse.TransformPoint(new Vector33(0.0, 1.0, nearZ)).Y;
		double farLeft = inverse.TransformPoint(new Vector33(-1.0, 0.0, farZ)).X;
		// A far depth that is not a finite negative value below 1e10 in size, such as one from an
		// infinite projection, is replaced by -1e10. The far half-width is then scaled by depth.
		// For example, nearLeft -0.5 at nearDepth -1 gives farLeft -0.5 * -1e10 / -1 = -5e9.
		if (!(farDepth > -10000000000.0 && farDepth < 0.0))
		{
			farDepth = -10000000000.0;
			farLeft = nearLeft * farDepth / nearDepth;
		}

		SetFrustum(nearLeft, nearRight, nearBottom, nearTop, 0.0 - nearDepth, 0.0 - farDepth, false);
		// This replaces the far/near ratio set by the call above with the measured ratio of far to
		// near left extents. Skewed or clamped projections still get the right far rectangle.
		farScale = farLeft / nearLeft;
	}

	public void LookAt(Vector33 eye, Vector33 target, Vector33 up)
	{
		// A view direction nearly parallel to up would give a zero-length side vector in
		// UpdateBasis. Nudging up.X keeps the basis defined.
		if (Vector33.Cross(Vector33.Normalize(target - eye), Vector33.Normalize(up)).Length() < 0.0001)
		{
			up.X += 0.01;
		}

		Eye = eye;
		Target = target;
		Up = up;
		UpdatePlanes();
	}

	public void LookAt(Matrix4 view)
	{
		Matrix4 inverse = Matrix4.Invert(view);
		Vector33 position = inverse.TransformPoint(Vector33.Zero());
		// The eye is the transformed origin. Target and up are built from a forward offset along
		// -Z and an up offset along +Y, so their lengths do not matter.
		LookAt(position, inverse.MultiplyDirection(new Vector33(0.0, 0.0, -100.0)) + position, inverse.MultiplyDirection(new Vector33(0.0, 10.0, 0.0)));
	}

	private void UpdateBasis()
	{
		forward = Target - Eye;
		forward.Normalize();
		upward = Up;
		upward.Normalize();
		side = Vector33.Cross(forward, upward);
		side.Normalize();
		// upward is rebuilt from side and forward so the three basis vectors stay mutually
		// perpendicular even when Up was not perpendicular to the view direction.
		upward = Vector33.Cross(side, forward);
		upward.Normalize();
	}

	public List<Vector33> GetCorners()
	{
		List<Vector33> list = new List<Vector33>();
		list.Add(nearBottomLeft);
		list.Add(nearBottomRight);
		list.Add(nearTopRight);
		list.Add(nearTopLeft);
		list.Add(farBottomLeft);
		list.Add(farBottomRight);
		list.Add(farTopRight);
		list.Add(farTopLeft);
		return list;
	}

	private void UpdatePlanes()
	{
		UpdateBasis();
		nearTopRight = forward * near + upward * top + side * right + Eye;
		nearTopLeft = forward * near + upward * top + side * left + Eye;
		nearBottomRight = forward * near + upward * bottom + side * right + Eye;
		nearBottomLeft = forward * near + upward * bottom + side * left + Eye;
		Vector33 farCenter = forward * far + Eye;
		farTopRight = farCenter + upward * farScale * top + side * farScale * right;
		farTopLeft = farCenter + upward * farScale * top + side * farScale * left;
		farBottomRight = farCenter + upward * farScale * bottom + side * farScale * right;
		farBottomLeft = farCenter + upward * farScale * bottom + side * farScale * left;
		nearNormal = -forward;
		farNormal = forward;
		// The operand order of each pair decides which way the normal faces. All six are meant to
		// point out of the volume, which is what the "dot greater than distance means outside"
		// tests rely on.
		leftNormal = Vector33.Cross(farTopLeft - nearTopLeft, nearBottomLeft - nearTopLeft);
		leftNormal.Normalize();
		rightNormal = Vector33.Cross(nearBottomRight - nearTopRight, farTopRight - nearTopRight);
		rightNormal.Normalize();
		bottomNormal = Vector33.Cross(nearBottomLeft - nearBottomRight, farBottomRight - nearBottomRight);
		bottomNormal.Normalize();
		topNormal = Vector33.Cross(nearTopRight - nearTopLeft, farTopLeft - nearTopLeft);
		topNormal.Normalize();
		// Each plane offset is the larger of the dot products at two of its corners. A point
		// counts as outside only when its dot with the outward normal exceeds this offset.
		nearDistance = Math.Max(Vector33.Dot(nearNormal, nearBottomLeft), Vector33.Dot(nearNormal, nearTopRight));
		farDistance = Math.Max(Vector33.Dot(farNormal, farBottomLeft), Vector33.Dot(farNormal, farTopRight));
		leftDistance = Math.Max(Vector33.Dot(leftNormal, nearBottomLeft), Vector33.Dot(leftNormal, farTopLeft));
		rightDistance = Math.Max(Vector33.Dot(rightNormal, nearBottomRight), Vector33.Dot(rightNormal, farTopRight));
		topDistance = Math.Max(Vector33.Dot(topNormal, nearTopLeft), Vector33.Dot(topNormal, farTopRight));
		bottomDistance = Math.Max(Vector33.Dot(bottomNormal, nearBottomLeft), Vector33.Dot(bottomNormal, farBottomRight));
	}

	public bool ContainsPoint(Vector33 point)
	{
		if (Vector33.Dot(nearNormal, point) > nearDistance)
		{
			return false;
		}

		if (Vector33.Dot(farNormal, point) > farDistance)
		{
			return false;
		}

		if (Vector33.Dot(leftNormal, point) > leftDistance)
		{
			return false;
		}

		if (Vector33.Dot(rightNormal, point) > rightDistance)
		{
			return false;
		}

		if (Vector33.Dot(topNormal, point) > topDistance)
		{
			return false;
		}

		if (Vector33.Dot(bottomNormal, point) > bottomDistance)
		{
			return false;
		}

		return true;
	}

	public bool IntersectsSphere(Vector33 center, double radius)
	{
		if (Vector33.Dot(nearNormal, center - (nearBottomRight + nearNormal * radius)) > 0.0)
		{
			return false;
		}

		if (Vector33.Dot(farNormal, center - (farBottomRight + farNormal * radius)) > 0.0)
		{
			return false;
		}

		// When |near| is above 5, the side planes are tested through near-plane corners.
		// Otherwise, the plane point is interpolated between the near and far corners at the
		// sphere's distance from the eye. depth is 0 at near and 1 at far.
		if (Math.Abs(near) > 5.0)
		{
			if (Vector33.Dot(leftNormal, center - (nearBottomLeft + leftNormal * radius)) > 0.0)
			{
				return false;
			}

			if (Vector33.Dot(rightNormal, center - (nearBottomRight + rightNormal * radius)) > 0.0)
			{
				return false;
			}

			if (Vector33.Dot(topNormal, center - (nearTopRight + topNormal * radius)) > 0.0)
			{
				return false;
			}

			if (Vector33.Dot(bottomNormal, center - (nearBottomRight + bottomNormal * radius)) > 0.0)
			{
				return false;
			}
		}
		else
		{
			double depth = (center.Distance(Eye) - near) / (far - near);
			double remainder = 1.0 - depth;
			if (Vector33.Dot(leftNormal, center - (farBottomLeft * depth + nearBottomLeft * remainder + leftNormal * radius)) > 0.0)
			{
				return false;
			}

			if (Vector33.Dot(rightNormal, center - (farBottomRight * depth + nearBottomRight * remainder + rightNormal * radius)) > 0.0)
			{
				return false;
			}

			if (Vector33.Dot(topNormal, center - (farTopRight * depth + nearTopRight * remainder + topNormal * radius)) > 0.0)
			{
				return false;
			}

			if (Vector33.Dot(bottomNormal, center - (farBottomRight * depth + nearBottomRight * remainder + bottomNormal * radius)) > 0.0)
			{
				return false;
			}
		}

		// This applies only to volumes with far under 1000, and only when the centre lies past the
		// far plane. The nearest far-face edge is chosen, and the sphere is rejected when its
		// distance from that edge's line exceeds the radius.
		if (far < 1000.0 && Vector33.Dot(farNormal, center - farBottomRight) > 0.0)
		{
			Vector33 edgeStart = farBottomRight;
			Vector33 edgeEnd = farBottomRight;
			if (Vector33.Dot(leftNormal, center - farBottomLeft) > 0.0)
			{
				edgeStart = farBottomLeft;
				edgeEnd = farTopLeft;
			}
			else if (Vector33.Dot(rightNormal, center - farBottomRight) > 0.0)
			{
				edgeEnd = farTopRight;
			}

			if (Vector33.Dot(topNormal, center - farTopLeft) > 0.0)
			{
				edgeStart = farTopLeft;
				edgeEnd = farTopRight;
			}
			else if (Vector33.Dot(bottomNormal, center - farBottomLeft) > 0.0)
			{
				edgeEnd = farBottomLeft;
			}

			double edgeLength = edgeStart.Distance(edgeEnd);
			// |(c-a)×(c-b)| / |a-b| is the distance from the centre to the line through the edge.
			// A zero-length edge skips the test.
			if (edgeLength > 0.0 && Vector33.Cross(center - edgeStart, center - edgeEnd).Length() / edgeLength > radius)
			{
				return false;
			}
		}

		return true;
	}

	public Visibility2 Classify(Vector33 min, Vector33 max)
	{
		bool intersects = false;
		Vector33[] normals = new Vector33[6] { nearNormal, farNormal, topNormal, bottomNormal, leftNormal, rightNormal };
		double[] distances = new double[6] { nearDistance, farDistance, topDistance, bottomDistance, leftDistance, rightDistance };
		for (int i = 0; i < 6; i++)
		{
			Vector33 normal = normals[i];
			double distance = distances[i];
			// nearest is the box corner with the smallest dot along the normal. If even that
			// corner lies beyond the plane, the whole box is outside.
			Vector33 nearest = new Vector33((normal.X < 0.0) ? max.X : min.X, (normal.Y < 0.0) ? max.Y : min.Y, (normal.Z < 0.0) ? max.Z : min.Z);
			if (normal.Dot(nearest) - distance > 0.0)
			{
				return Visibility2.Outside;
			}

			// min + max - nearest is the opposite corner, the one furthest along the normal. If it
			// lies beyond the plane, the box crosses that plane.
			intersects |= (normal.Dot(min + max - nearest) - distance > 0.0) ? true : false;
		}

		// A box can straddle several planes yet still miss the volume near its edges. When all
		// eight frustum corners lie on one side of an axis of the box, it is outside. This applies
		// only when far is under 1000.
		if (far < 1000.0 & intersects)
		{
			Vector33[] corners = new Vector33[8] { nearBottomRight, nearTopRight, nearTopLeft, nearBottomLeft, farBottomRight, farTopRight, farTopLeft, farBottomLeft };
			int count = 0;
			foreach (Vector33 corner in corners)
			{
				if (corner.X > max.X)
				{
					count++;
				}
			}

			if (count == 8)
			{
				return Visibility2.Outside;
			}

			count = 0;
			foreach (Vector33 corner in corners)
			{
				if (corner.X < min.X)
				{
					count++;
				}
			}

			if (count == 8)
			{
				return Visibility2.Outside;
			}

			count = 0;
			foreach (Vector33 corner in corners)
			{
				if (corner.Y > max.Y)
				{
					count++;
				}
			}

			if (count == 8)
			{
				return Visibility2.Outside;
			}

			count = 0;
			foreach (Vector33 corner in corners)
			{
				if (corner.Y < min.Y)
				{
					count++;
				}
			}

			if (count == 8)
			{
				return Visibility2.Outside;
			}

			count = 0;
			foreach (Vector33 corner in corners)
			{
				if (corner.Z > max.Z)
				{
					count++;
				}
			}

			if (count == 8)
			{
				return Visibility2.Outside;
			}

			count = 0;
			foreach (Vector33 corner in corners)
			{
				if (corner.Z < min.Z)
				{
					count++;
				}
			}

			if (count == 8)
			{
				return Visibility2.Outside;
			}
		}

		// Inside means no plane had the box's far corner beyond it.
		if (!intersects)
		{
			return Visibility2.Inside;
		}

		return Visibility2.Intersecting;
	}

	public Visibility2 Classify(BoundingBox2 box)
	{
		return Classify(box.Min, box.Max);
	}

	public bool IsVisible(BoundingBox2 box)
	{
		return Classify(box) != Visibility2.Outside;
	}

	/// <summary>
	/// True only when every corner of the box passes ContainsPoint.
	/// </summary>
	public bool ContainsAllPoints(BoundingBox2 box)
	{
		foreach (Vector33 item in box.Corners())
		{
			if (!ContainsPoint(item))
			{
				return false;
			}
		}

		return true;
	}

	public List<Vector33> ClipPolygon(List<Vector33> list)
	{
		Vector33[] normals = new Vector33[6] { nearNormal, farNormal, topNormal, bottomNormal, leftNormal, rightNormal };
		double[] distances = new double[6] { nearDistance, farDistance, topDistance, bottomDistance, leftDistance, rightDistance };
		for (int i = 0; i < 6; i++)
		{
			// Clipping stops once fewer than three vertices remain, since no area is left.
			if (list.Count < 3)
			{
				break;
			}

			Vector33 normal = normals[i];
			double distance = distances[i];
			List<Vector33> clipped = new List<Vector33>();
			Vector33 previous = list[list.Count - 1];
			double previousSide = previous.Dot(normal) - distance;
			foreach (Vector33 current in list)
			{
				double currentSide = current.Dot(normal) - distance;
				// An intersection is added only when the edge ends lie strictly on opposite sides.
				// A vertex lying on the plane is kept by the next test without a duplicate. For
				// sides 2 and -2, t is 0.5, the edge midpoint.
				if (Math.Sign(previousSide) * Math.Sign(currentSide) < 0)
				{
					double t = previousSide / (previousSide - currentSide);
					clipped.Add(previous * (1.0 - t) + current * t);
				}

				// Vertices on or inside the plane (side <= 0) are kept.
				if (currentSide <= 0.0)
				{
					clipped.Add(current);
				}

				previous = current;
				previousSide = currentSide;
			}

			list = clipped;
		}

		// Any result with fewer than three vertices is returned as an empty list.
		if (list.Count < 3)
		{
			list.Clear();
		}

		return list;
	}
}
