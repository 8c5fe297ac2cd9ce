/*
 * Carries one error record as mutable fields: nullable project and site-rights IDs, the
 * exception's message, type and stack trace, custom and user messages, plugin name and version, a
 * critical flag and a tracking ID string. Nothing is computed or checked; each property only reads
 * or writes its own backing field.
 */
namespace PluginCore.RPC
{
	public class BoxCADErrorLogEntry
	{
		/// <summary>
		/// Nullable, so an entry can leave the project unset, and null stays distinct from an ID of
		/// zero.
		/// </summary>
		private int? projectID;

		private int? siteRightsID;

		private string exceptionMessage;

		private string exceptionType;

		private string stackTrace;

		private string customMessage;

		private string userMessage;

		private string plugin;

		private string pluginVersion;

		private bool isCritical;

		private string trackingID;

		public int? ProjectID
		{
			get
			{
				return projectID;
			}
			set
			{
				projectID = value;
			}
		}

		public int? SiteRightsID
		{
			get
			{
				return siteRightsID;
			}
			set
			{
				siteRightsID = value;
			}
		}

		public string ExceptionMessage
		{
			get
			{
				return exceptionMessage;
			}
			set
			{
				exceptionMessage = value;
			}
		}

		public string ExceptionType
		{
			get
			{
				return exceptionType;
			}
			set
			{
				exceptionType = value;
			}
		}

		public string StackTrace
		{
			get
			{
				return stackTrace;
			}
			set
			{
				stackTrace = value;
			}
		}

		public string CustomMessage
		{
			get
			{
				return customMessage;
			}
			set
			{
				customMessage = value;
			}
		}

		public string UserMessage
		{
			get
			{
				return userMessage;
			}
			set
			{
				userMessage = value;
			}
		}

		public string Plugin
		{
			get
			{
				return plugin;
			}
			set
			{
				plugin = value;
			}
		}

		public string PluginVersion
		{
			get
			{
				return pluginVersion;
			}
			set
			{
				pluginVersion = value;
			}
		}

		public bool IsCritical
		{
			get
			{
				return isCritical;
			}
			set
			{
				isCritical = value;
			}
		}

		/// <summary>
		/// The name starts in lower case and differs from its backing field trackingID, so anything
		/// that matches members by name must use errorTrackingID.
		/// </summary>
		public string errorTrackingID
		{
			get
			{
				return trackingID;
			}
			set
			{
				trackingID = value;
			}
		}
	}
}
