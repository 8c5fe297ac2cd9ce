/*
 * Bundles per-project upload settings: a project ID, flags for the page, hidden upload, required
 * upload, the log text box and packages, and lists of allowed drawing and model extensions. Every
 * property passes straight to its field; unset flags read false and unset lists read null.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Calbedex.Plugins.Core.RPC
{
    public class BoxCADSettings
    {
        private int _projectID;

        private bool _hasBoxPage;

        private bool _uploadAllHiddden;

        private bool _boxUploadRequired;

        private bool _showUploadLogTextBox;

        private bool _showPackages;

        private List<string> _allowedDrawingExtension;

        private List<string> _allowedModelExtension;

        public int ProjectID
        {
            get => _projectID;

            set
            {
                _projectID = value;
            }
        }

        public bool HasBoxPage
        {
            get => _hasBoxPage;

            set
            {
                _hasBoxPage = value;
            }
        }

        public bool UploadAllHiddden
        {
            get => _uploadAllHiddden;

            set
            {
                _uploadAllHiddden = value;
            }
        }

        public bool BoxUploadRequired
        {
            get => _boxUploadRequired;

            set
            {
                _boxUploadRequired = value;
            }
        }

        /// <summary>
        /// Optional in the data contract; a payload without it leaves the flag false, so the log
        /// text box setting is off by default.
        /// </summary>
        [DataMember(IsRequired = false)]
        public bool ShowUploadLogTextBox { get => _showUploadLogTextBox; set => _showUploadLogTextBox = value; }

        [DataMember(IsRequired = false)]
        public bool ShowPackages { get => _showPackages; set => _showPackages = value; }

        /// <summary>
        /// Extension strings are stored as given, with no normalization of case or a leading dot,
        /// so any comparison must match the stored form exactly.
        /// </summary>
        public List<string> AllowedDrawingExtension
        {
            get => _allowedDrawingExtension;

            set
            {
                _allowedDrawingExtension = value;
            }
        }

        public List<string> AllowedModelExtension
        {
            get => _allowedModelExtension;

            set
            {
                _allowedModelExtension = value;
            }
        }
    }
}
