/*
 * Holds per-project settings for CAD drawing and model uploads: a project ID, several on/off flags
 * and two lists of allowed file extensions. Each property reads and writes its private field
 * directly, with no validation or defaults. The two list properties therefore stay null until
 * assigned, and callers must check for null before enumerating them.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Calbedex.Plugins.Core.RPC
{
	public class BoxCADSettings
	{
		private long projectID;

		private bool hasBoxPage;

		private bool uploadAllHiddden;

		private bool boxUploadRequired;

		private bool showUploadLogTextBox;

		private bool showPackages;

		private List<string> allowedDrawingExtension;

		private List<string> allowedModelExtension;

		public long ProjectID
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

		public bool HasBoxPage
		{
			get
			{
				return hasBoxPage;
			}
			set
			{
				hasBoxPage = value;
			}
		}

		public bool UploadAllHiddden
		{
			get
			{
				return uploadAllHiddden;
			}
			set
			{
				uploadAllHiddden = value;
			}
		}

		public bool BoxUploadRequired
		{
			get
			{
				return boxUploadRequired;
			}
			set
			{
				boxUploadRequired = value;
			}
		}

		/// <summary>
		/// ShowUploadLogTextBox and ShowPackages carry DataMember with IsRequired = false, which
		/// declares them optional in a serialized payload. When they are left unset, they read as
		/// false.
		/// </summary>
		[DataMember(IsRequired = false)]
		public bool ShowUploadLogTextBox
		{
			get
			{
				return showUploadLogTextBox;
			}
			set
			{
				showUploadLogTextBox = value;
			}
		}

		[DataMember(IsRequired = false)]
		public bool ShowPackages
		{
			get
			{
				return showPackages;
			}
			set
			{
				showPackages = value;
			}
		}

		public List<string> AllowedDrawingExtension
		{
			get
			{
				return allowedDrawingExtension;
			}
			set
			{
				allowedDrawingExtension = value;
			}
		}

		public List<string> AllowedModelExtension
		{
			get
			{
				return allowedModelExtension;
			}
			set
			{
				allowedModelExtension = value;
			}
		}
	}
}
