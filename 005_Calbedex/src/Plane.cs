/*
 * Plane kept as a normal and a Distance. SignedDistance is Vector32.iib of the normal and a point
 * minus Distance, and AbsoluteDistance, ProjectPoint and IsInFront all build on it.
 */
using System;

public sealed class Plane
{
    private Vector32 normal;
    public double Distance;
    public Plane(Vector32 normal, double distance)
	{
		this.SetNormal(normal);
		this.Distance = distance;
	}
	public Plane(Vector32 first, Vector32 second, Vector32 third)
	{
		// The normal comes from Vector32.iic of the two edges taken from second. An ihx below
		// 5E-323 throws, and iid is applied before the vector is stored.
		Vector32 cross = Vector32.iic(third - second, first - second);
		if (cross.ihx() < 5E-323) {
			throw new Exception(ResourceStringCache.GetString(-1250892865));
		}
		cross.iid();
		this.SetNormal(cross);
		// Distance is zeroed first so that SignedDistance(second) returns plain iib(normal,
		// second); storing that value puts second at signed distance zero.
		this.Distance = 0.0;
		this.Distance = this.SignedDistance(second);
	}
	public Vector32 GetNormal()
	{
		return this.normal;
	}
	public void SetNormal(Vector32 value)
	{
		this.normal = value;
	}
	public void Flip()
	{
		this.normal = -this.normal;
		this.Distance = -this.Distance;
	}
	public double SignedDistance(Vector32 point)
	{
		return Vector32.iib(this.normal, point) - this.Distance;
	}
	public double AbsoluteDistance(Vector32 point)
	{
		Vector32 input = point;
		return Math.Abs(this.SignedDistance(input));
	}
	public Vector32 ProjectPoint(Vector32 point)
	{
		double num = this.SignedDistance(point);
		// Subtracts the normal scaled by the point's signed distance.
		return point - this.GetNormal() * num;
	}
	private bool IsInFront(Vector32 point)
	{
		return this.SignedDistance(point) > 0.0;
	}
}
