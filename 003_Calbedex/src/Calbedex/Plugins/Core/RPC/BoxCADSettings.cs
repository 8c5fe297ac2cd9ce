/*
 * Holds settings values: a project ID, several bool flags and two lists of extension strings, each
 * kept in a private field and returned unchanged. The bools read false and ProjectID reads 0 until
 * set, and the extension lists stay null until assigned. Only ShowUploadLogTextBox and
 * ShowPackages are declared optional for data-contract serialization.
 */
namespace Calbedex.Plugins.Core.RPC
{
    public class BoxCADSettings
    {
        private long _projectID;
        public long ProjectID
        {
            get
            {
                return this._projectID;
            }
            set
            {
                this._projectID = value;
            }
        }
        private bool _hasBoxPage;
        public bool HasBoxPage
        {
            get
            {
                return this._hasBoxPage;
            }
            set
            {
                this._hasBoxPage = value;
            }
        }
        /// <summary>
        /// The property keeps the field's spelling, so code must refer to it as UploadAllHiddden
        /// exactly as written.
        /// </summary>
        private bool _uploadAllHiddden;
        public bool UploadAllHiddden
        {
            get
            {
                return this._uploadAllHiddden;
            }
            set
            {
                this._uploadAllHiddden = value;
            }
        }
        private bool _boxUploadRequired;
        public bool BoxUploadRequired
        {
            get
            {
                return this._boxUploadRequired;
            }
            set
            {
                this._boxUploadRequired = value;
            }
        }
        private bool _showUploadLogTextBox;
        /// <summary>
        /// Declared optional, so it reads false when it is never assigned.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=false)]
        public bool ShowUploadLogTextBox
        {
            get
            {
                return this._showUploadLogTextBox;
            }
            set
            {
                this._showUploadLogTextBox = value;
            }
        }
        private bool _showPackages;
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=false)]
        public bool ShowPackages
        {
            get
            {
                return this._showPackages;
            }
            set
            {
                this._showPackages = value;
            }
        }
        /// <summary>
        /// The class does no matching against these strings; case, leading dots and duplicates are
        /// whatever the setter received.
        /// </summary>
        private System.Collections.Generic.List<string> _allowedDrawingExtension;
        public System.Collections.Generic.List<string> AllowedDrawingExtension
        {
            get
            {
                return this._allowedDrawingExtension;
            }
            set
            {
                this._allowedDrawingExtension = value;
            }
        }
        /// <summary>
        /// Held by reference like the drawing list; null and an empty list are both possible, and
        /// the class does not tell them apart.
        /// </summary>
        private System.Collections.Generic.List<string> _allowedModelExtension;
        public System.Collections.Generic.List<string> AllowedModelExtension
        {
            get
            {
                return this._allowedModelExtension;
            }
            set
            {
                this._allowedModelExtension = value;
            }
        }
    }
}
