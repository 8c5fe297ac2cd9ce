/*
 * Carries one error report: exception message, type and stack trace, custom and user messages,
 * plugin name and version, and a critical flag.
 */
namespace PluginCore.RPC
{
    public class BoxCADErrorLogEntry
    {
        /// <summary>
        /// Both this and SiteRightsID are nullable, so a report may carry neither.
        /// </summary>
        public int? ProjectID { get; set; }

        public int? SiteRightsID { get; set; }

        public string ExceptionMessage { get; set; }

        public string ExceptionType { get; set; }

        public string StackTrace { get; set; }

        public string CustomMessage { get; set; }

        public string UserMessage { get; set; }

        public string Plugin { get; set; }

        public string PluginVersion { get; set; }

        public bool IsCritical { get; set; }

        public string errorTrackingID { get; set; }
    }
}
