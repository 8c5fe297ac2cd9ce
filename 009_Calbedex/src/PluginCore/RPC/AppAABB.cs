namespace PluginCore.RPC
{
    /// <summary>
    /// Corresponding model of AABB that is communicated 
    /// between the Unity app and the plugin
    /// </summary>
    public class AppAABB
    {
        /// <summary>
        /// Each axis is a Min/Max pair of doubles; the shown code itself does not enforce Min not
        /// exceeding Max.
        /// </summary>
        public double XMin { get; set; }
        public double XMax { get; set; }
        public double YMin { get; set; }
        public double YMax { get; set; }
        public double ZMin { get; set; }
        public double ZMax { get; set; }
    }
}
