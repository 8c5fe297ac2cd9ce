/*
 * A single-precision X/Y pair; both values default to zero.
 */
namespace PluginCore.RPC
{
    public class MarkupCoordinate
    {
        public float X { get; set; }

        public float Y { get; set; }
    }
}
