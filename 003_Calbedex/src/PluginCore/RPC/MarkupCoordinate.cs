/*
 * A two-dimensional markup point stored as single-precision floats.
 */
namespace PluginCore.RPC
{
    public class MarkupCoordinate
    {
        public float X { get; set; }
        public float Y { get; set; }
    }
}
