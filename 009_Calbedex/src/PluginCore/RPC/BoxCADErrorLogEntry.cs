using System.Linq;

namespace PluginCore.RPC
{
    /// <summary>
    /// Error report sent to the service. ProjectID and SiteRightsID are nullable, so an entry can
    /// be built before any project or rights are known.
    /// </summary>
    public class BoxCADErrorLogEntry
    {
        /// <summary>
        /// The Id of the project the error occurred in.
        /// </summary>
        public int? ProjectID { get; set; }

        /// <summary>
        /// The Id of the sites rights the user has who sent the log entry.
        /// </summary>
        public int? SiteRightsID { get; set; }

        /// <summary>
        /// The exception's error message.
        /// </summary>
        public string ExceptionMessage { get; set; }

        /// <summary>
        /// The exception's type.
        /// </summary>
        public string ExceptionType { get; set; }

        /// <summary>
        /// The exception's stack trace.
        /// </summary>
        public string StackTrace { get; set; }

        /// <summary>
        /// The custom message added by the app or plugin.
        /// </summary>
        public string CustomMessage { get; set; }

        /// <summary>
        /// The custom message added by the Toolkit from the user.
        /// </summary>
        public string UserMessage { get; set; }

        /// <summary>
        /// The plugin was the exception occurred in.
        /// </summary>
        public string Plugin { get; set; }

        /// <summary>
        /// The plugin version the exception occurred in.
        /// </summary>
        public string PluginVersion { get; set; }

        /// <summary>
        /// If the error is critical.
        /// </summary>
        public bool IsCritical { get; set; }

        /// <summary>
        /// Unlike the other members, this name starts with a lower-case letter, so any serializer
        /// or caller that matches member names must use this exact spelling.
        /// </summary>
        public string errorTrackingID { get; set; }

    }
}
