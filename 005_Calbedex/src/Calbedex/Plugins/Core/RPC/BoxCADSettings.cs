using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;

namespace Calbedex.Plugins.Core.RPC
{
    /// <summary>
    /// Class used to manage the settings of BoxCAD through the API.
    /// </summary>
    public class BoxCADSettings
    {
        #region Properties

        /// <summary>
        /// The project ID.
        /// </summary>
        private PK projectID;

        /// <summary>
        /// Gets or sets the project ID.
        /// </summary>
        /// <value>The project ID.</value>
        public PK ProjectID { get => projectID; set => projectID = value; }

        /// <summary>
        /// Determines whether the Box page is enabled.
        /// </summary>
        private bool hasBoxPage;

        /// <summary>
        /// Gets or sets a value indicating whether this instance has box page.
        /// </summary>
        /// <value><c>true</c> if this instance has box page; otherwise, <c>false</c>.</value>
        public bool HasBoxPage { get => hasBoxPage; set => hasBoxPage = value; }

        /// <summary>
        /// Whether hidden geometry in the model is uploaded.
        /// </summary>
        private bool uploadAllHiddden;

        /// <summary>
        /// Gets or sets a value indicating whether [upload all hiddden].
        /// </summary>
        /// <value><c>true</c> if [upload all hiddden]; otherwise, <c>false</c>.</value>
        public bool UploadAllHiddden { get => uploadAllHiddden; set => uploadAllHiddden = value; }

        /// <summary>
        /// The project does not allow a partly BoxCAD upload
        /// </summary>
        private bool boxUploadRequired;

        /// <summary>
        /// Gets or sets a value indicating whether [box upload required].
        /// </summary>
        /// <value><c>true</c> if [box upload required]; otherwise, <c>false</c>.</value>
        public bool BoxUploadRequired { get => boxUploadRequired; set => boxUploadRequired = value; }

        /// <summary>
        /// Gets or sets a value indicating whether [show upload log text box].
        /// </summary>
        /// <value><c>true</c> if [show upload log text box]; otherwise, <c>false</c>.</value>
        [DataMember(IsRequired = false)]
        public bool ShowUploadLogTextBox { get => showUploadLogTextBox; set => showUploadLogTextBox = value; }

        /// <summary>
        /// True if packages should be shown in the GUI.
        /// </summary>
        [DataMember(IsRequired = false)]
        public bool ShowPackages { get => showPackages; set => showPackages = value; }

        /// <summary>
        /// Backing field for ShowUploadLogTextBox. It defaults to false, so a payload that omits
        /// the value leaves the upload log text box hidden.
        /// </summary>
        private bool showUploadLogTextBox;

        /// <summary>
        /// Backing field for ShowPackages. It defaults to false, so packages stay hidden unless the
        /// value is set explicitly.
        /// </summary>
        private bool showPackages;

        /// <summary>
        /// The file extensions to be upload
        /// </summary>
        private List<string> allowedDrawingExtension;

        /// <summary>
        /// Extensions for drawing files offered for upload. There is no initializer, so this stays
        /// null until assigned. Callers must handle null as well as an empty list.
        /// </summary>
        public List<string> AllowedDrawingExtension { get => allowedDrawingExtension; set => allowedDrawingExtension = value; }

        /// <summary>
        /// Extensions for model files offered for upload. Like the drawing list, it is null until
        /// assigned.
        /// </summary>
        public List<string> AllowedModelExtension { get => allowedModelExtension; set => allowedModelExtension = value; }

        /// <summary>
        /// Backing field for AllowedModelExtension. Without an access modifier it is private by
        /// default.
        /// </summary>
        List<string> allowedModelExtension;
        #endregion
    }
}
