/*
 * An integer grid coordinate pair. The optional constructor arguments, Zero() and the struct
 * default all give (0, 0).
 */
using System.Runtime.CompilerServices;

internal struct GridPoint
{
	public GridPoint(int x = 0, int y = 0)
	{
		this.X = x;
		this.Y = y;
	}

	public static GridPoint Zero()
	{
		return new GridPoint(0, 0);
	}

	public int X;

	public int Y;
}
