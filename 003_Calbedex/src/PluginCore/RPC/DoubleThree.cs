/*
 * Mutable three-component double vector whose X, Y and Z each default to 0.
 */
namespace PluginCore.RPC;

public class DoubleThree
{
	public double X { get; set; }

	public double Y { get; set; }

	public double Z { get; set; }
}
