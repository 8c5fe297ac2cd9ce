/*
 * Mutable two-component double vector whose X and Y each default to 0.
 */
namespace PluginCore.RPC;

public class DoubleTwo
{
	public double X { get; set; }

	public double Y { get; set; }
}
