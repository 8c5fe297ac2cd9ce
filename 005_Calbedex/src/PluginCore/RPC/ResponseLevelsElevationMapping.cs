namespace PluginCore.RPC
{
    /// <summary>
    /// Elevation is a double that defaults to 0.0 when not set. That default cannot be told apart
    /// from a level genuinely at zero elevation.
    /// </summary>
    public class ResponseLevelsElevationMapping {
        private double ElevationField;
        private string ExternalIDField;
        /// <summary>
        /// Values arrive as given. Any unit conversion must happen where the value is used, since
        /// none is done here.
        /// </summary>
        public double Elevation {
            get {
                return this.ElevationField;
            }
            set {
                this.ElevationField = value;
            }
        }
        public string ExternalID {
            get {
                return this.ExternalIDField;
            }
            set {
                this.ExternalIDField = value;
            }
        }
    }
}
