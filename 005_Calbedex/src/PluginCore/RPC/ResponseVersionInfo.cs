namespace PluginCore.RPC
{
    /// <summary>
    /// Both flags default to false. A response missing VersionValid therefore reads as an invalid
    /// version, not a valid one.
    /// </summary>
    public class ResponseVersionInfo {
        private bool VersionValidField;
        private bool NewVersionAvailableField;
        private string ExtraInformationField;
        public bool VersionValid {
            get {
                return this.VersionValidField;
            }
            set {
                this.VersionValidField = value;
            }
        }
        public bool NewVersionAvailable {
            get {
                return this.NewVersionAvailableField;
            }
            set {
                this.NewVersionAvailableField = value;
            }
        }
        /// <summary>
        /// Free text that may be null. Check before showing it to the user.
        /// </summary>
        public string ExtraInformation {
            get {
                return this.ExtraInformationField;
            }
            set {
                this.ExtraInformationField = value;
            }
        }
    }
}
