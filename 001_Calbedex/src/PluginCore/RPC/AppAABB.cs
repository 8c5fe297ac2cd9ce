namespace PluginCore.RPC
{
    /// <summary>
    /// Axis-aligned bounding box with no checks of its own: nothing keeps each minimum at or below
    /// its maximum, so a new instance is a zero-size box at the origin until all six values are
    /// set.
    /// </summary>
    public class AppAABB
    {
        /// <summary>
        /// Get or Set the Bouding Box X Minumum
        /// </summary>
        public double XMin { get; set; }

        /// <summary>
        /// Get or Set the Bouding Box X Maximum
        /// </summary>
        public double XMax { get; set; }

        /// <summary>
        /// Get or Set the Bouding Box Y Minumum
        /// </summary>
        public double YMin { get; set; }

        /// <summary>
        /// Get or Set the Bouding Box Y Maximum
        /// </summary>
        public double YMax { get; set; }

        /// <summary>
        /// Get or Set the Bouding Box Z Minumum
        /// </summary>
        public double ZMin { get; set; }

        /// <summary>
        /// Get or Set the Bouding Box Z Maximum
        /// </summary>
        public double ZMax { get; set; }

    }
}
