namespace PluginCore.RPC
{
    /// <summary>
    /// One level entry that pairs an elevation with the level it belongs to.
    /// </summary>
    public class ResponseLevelsElevationMapping
    {
        /// <summary>
        /// Height above current floor in millimeters
        /// </summary>
        public double Elevation { get; set; }

        /// <summary>
        /// Name of the level
        /// </summary>
        public string ExternalID { get; set; }
    }
}
