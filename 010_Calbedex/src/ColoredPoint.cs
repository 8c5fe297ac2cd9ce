/// <summary>
/// One point of a point cloud, in metres, with its colour (channels 0 to 1) when the model has
/// vertex colours.
/// </summary>
public sealed class ColoredPoint
{
	public ColoredPoint(Vector33 position, Vector33? color)
	{
		Position = position;
		Color = color;
	}

	public Vector33 Position { get; }

	public Vector33? Color { get; }
}
