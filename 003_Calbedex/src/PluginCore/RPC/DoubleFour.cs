/*
 * Mutable four-component double vector whose X, Y, Z and W each default to 0.
 */
namespace PluginCore.RPC;

public class DoubleFour
{
	public double X { get; set; }

	public double Y { get; set; }

	public double Z { get; set; }

	public double W { get; set; }
}
