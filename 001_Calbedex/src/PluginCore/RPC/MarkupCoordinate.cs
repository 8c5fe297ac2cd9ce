namespace PluginCore.RPC;

/// <summary>
/// <para>
/// Holds a 2D coordinates on the screen for box comment camera position
/// when clash is selected. 
/// </para>
/// </summary>
public class MarkupCoordinate{
	/// <summary>
	///     Gets/Sets the coordinate on X axis.
	/// </summary>
	public float X { get; set; }

	/// <summary>
	///     Gets/Sets the coordinate on y axis.
	/// </summary>
	public float Y { get; set; }
}
