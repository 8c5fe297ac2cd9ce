/*
 * Holds six double values named as scale, skew and offset terms, each behind a plain get/set pair;
 * nothing here combines, applies or checks them, so callers must set every value they read.
 */
using System.Runtime.CompilerServices;
using System.Runtime.Versioning;

public sealed class AffineTransform
{
	/// <summary>
	/// A new instance has all six values at 0.0; no constructor sets any default.
	/// </summary>
	private double scaleX;

	private double skewY;

	private double skewX;

	private double scaleY;

	private double offsetX;

	private double offsetY;

	public double GetScaleX()
	{
		return this.scaleX;
	}

	public void SetScaleX(double value)
	{
		this.scaleX = value;
	}

	public double GetSkewY()
	{
		return this.skewY;
	}

	public void SetSkewY(double value)
	{
		this.skewY = value;
	}

	public double GetSkewX()
	{
		return this.skewX;
	}

	public void SetSkewX(double value)
	{
		this.skewX = value;
	}

	public double GetScaleY()
	{
		return this.scaleY;
	}

	public void SetScaleY(double value)
	{
		this.scaleY = value;
	}

	public double GetOffsetX()
	{
		return this.offsetX;
	}

	public void SetOffsetX(double value)
	{
		this.offsetX = value;
	}

	public double GetOffsetY()
	{
		return this.offsetY;
	}

	public void SetOffsetY(double value)
	{
		this.offsetY = value;
	}
}
