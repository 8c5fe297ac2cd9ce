/*
 * Holds one project's settings as plain get/set properties over private fields: an int project ID,
 * five bool flags and two string lists. Setters store values as given, with no checks.
 */
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Runtime.Serialization;

namespace PluginCore.RPC
{
    public class BoxCADSettings
    {
		private int projectID;
		private bool hasBoxPage;
		private bool uploadAllHiddden;
		private bool boxUploadRequired;
		private bool showUploadLogTextBox;
		private bool showPackages;

		/// <summary>
		/// Neither list has an initializer, so each getter returns null until a list is assigned.
		/// An assigned list is kept by reference, so later changes the caller makes to it show
		/// through here.
		/// </summary>
		private List<string> allowedDrawingExtension;
		private List<string> allowedModelExtension;

		public int ProjectID {
			get{ return projectID; }
			set{ projectID = value; }
		}
		public bool HasBoxPage
		{
			get { return hasBoxPage; }
			set { hasBoxPage = value; }
		}

		public bool UploadAllHiddden
		{
			get { return uploadAllHiddden; }
			set { uploadAllHiddden = value; }
		}

		public bool BoxUploadRequired
		{
			get { return boxUploadRequired; }
			set { boxUploadRequired = value; }
		}

		/// <summary>
		/// Marked not required; if never set it reads false, the bool default.
		/// </summary>
		[DataMember(IsRequired = false)]
		public bool ShowUploadLogTextBox 
		{
			get { return showUploadLogTextBox; }
			set { showUploadLogTextBox = value; }
		}

		[DataMember(IsRequired = false)]
		public bool ShowPackages
		{
			get { return showPackages; }
			set { showPackages = value; }
		}

		public List<string> AllowedDrawingExtension
		{
			get { return allowedDrawingExtension; }
			set { allowedDrawingExtension = value; }
		}

		public List<string> AllowedModelExtension
		{
			get { return allowedModelExtension; }
			set { allowedModelExtension = value; }
		}
	}
}
