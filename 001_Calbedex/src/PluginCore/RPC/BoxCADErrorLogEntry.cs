/*
 * Carries the details of one error report as plain get/set properties, each backed by a private
 * field with nothing done on read or write. Exception details are kept as strings rather than as
 * an exception object. Filling in an entry means copying text such as the message, type name and
 * stack trace into it.
 */
namespace PluginCore.RPC
{
    public class BoxCADErrorLogEntry
    {
        #region Private Fields

        /// <summary>
        /// ProjectID and SiteRightsID are nullable, so an entry can leave either one unset; both
        /// stay null until assigned.
        /// </summary>
        private int? mProjectID;
        private int? mSiteRightsID;
        /// <summary>
        /// The string fields all start null, and nothing here fills them or checks their length or
        /// content.
        /// </summary>
        private string mExceptionMessage;
        private string mExceptionType;
        private string mStackTrace;
        private string mCustomMessage;
        private string mUserMessage;
        private string mPlugin;
        private string mPluginVersion;
        /// <summary>
        /// IsCritical defaults to false, so an entry counts as non-critical unless a caller sets
        /// it.
        /// </summary>
        private bool mIsCritical;
        private string merrorTrackingID;

        #endregion

        #region Public Properties

        public int? ProjectID
        {
            get { return mProjectID; }
            set { mProjectID = value; }
        }

        public int? SiteRightsID
        {
            get { return mSiteRightsID; }
            set { mSiteRightsID = value; }
        }

        public string ExceptionMessage
        {
            get { return mExceptionMessage; }
            set { mExceptionMessage = value; }
        }

        public string ExceptionType
        {
            get { return mExceptionType; }
            set { mExceptionType = value; }
        }

        public string StackTrace
        {
            get { return mStackTrace; }
            set { mStackTrace = value; }
        }

        public string CustomMessage
        {
            get { return mCustomMessage; }
            set { mCustomMessage = value; }
        }

        public string UserMessage
        {
            get { return mUserMessage; }
            set { mUserMessage = value; }
        }

        public string Plugin
        {
            get { return mPlugin; }
            set { mPlugin = value; }
        }

        public string PluginVersion
        {
            get { return mPluginVersion; }
            set { mPluginVersion = value; }
        }

        public bool IsCritical
        {
            get { return mIsCritical; }
            set { mIsCritical = value; }
        }

        public string errorTrackingID
        {
            get { return merrorTrackingID; }
            set { merrorTrackingID = value; }
        }




        #endregion
    }
}
