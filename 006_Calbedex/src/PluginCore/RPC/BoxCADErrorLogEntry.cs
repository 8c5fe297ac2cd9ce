/*
 * Gathers the fields of one error report as plain get/set properties: optional project and
 * site-rights IDs, the exception's message, type and stack trace, custom and user messages, plugin
 * name and version, a critical flag and a tracking ID. No property derives or checks anything, so
 * whoever fills the object decides which fields are present.
 */
using System;

namespace PluginCore.RPC
{
    public class BoxCADErrorLogEntry
    {
        /// <summary>
        /// Both IDs are nullable, so an entry can be built with no project or site-rights context;
        /// they start as null, which stays distinct from an ID of 0.
        /// </summary>
        System.Nullable<int> projectID;
        System.Nullable<int> siteRightsID;
        string exceptionMessage;
        string exceptionType;
        string stackTrace;
        string customMessage;
        string userMessage;
        string plugin;
        string pluginVersion;
        /// <summary>
        /// Starts false, so an entry counts as non-critical unless a caller sets it.
        /// </summary>
        bool isCritical;
        string errorTrackingIDValue;
        public System.Nullable<int> ProjectID
        {
            get
            {
                return this.projectID;
            }
            set
            {
                this.projectID = value;
            }
        }
        public System.Nullable<int> SiteRightsID
        {
            get
            {
                return this.siteRightsID;
            }
            set
            {
                this.siteRightsID = value;
            }
        }
        public string ExceptionMessage
        {
            get
            {
                return this.exceptionMessage;
            }
            set
            {
                this.exceptionMessage = value;
            }
        }
        public string ExceptionType
        {
            get
            {
                return this.exceptionType;
            }
            set
            {
                this.exceptionType = value;
            }
        }
        public string StackTrace
        {
            get
            {
                return this.stackTrace;
            }
            set
            {
                this.stackTrace = value;
            }
        }
        public string CustomMessage
        {
            get
            {
                return this.customMessage;
            }
            set
            {
                this.customMessage = value;
            }
        }
        public string UserMessage
        {
            get
            {
                return this.userMessage;
            }
            set
            {
                this.userMessage = value;
            }
        }
        public string Plugin
        {
            get
            {
                return this.plugin;
            }
            set
            {
                this.plugin = value;
            }
        }
        public string PluginVersion
        {
            get
            {
                return this.pluginVersion;
            }
            set
            {
                this.pluginVersion = value;
            }
        }
        public bool IsCritical
        {
            get
            {
                return this.isCritical;
            }
            set
            {
                this.isCritical = value;
            }
        }
        /// <summary>
        /// Only this property is spelled with a lower-case first letter, and it reads a field named
        /// with a Value suffix; anything that refers to it by name, such as a serializer mapping,
        /// sees exactly this spelling.
        /// </summary>
        public string errorTrackingID
        {
            get
            {
                return this.errorTrackingIDValue;
            }
            set
            {
                this.errorTrackingIDValue = value;
            }
        }
    }
}
