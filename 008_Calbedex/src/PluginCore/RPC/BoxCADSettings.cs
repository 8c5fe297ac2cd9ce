/*
 * Holds per-project CAD upload settings exchanged over RPC as a plain data carrier: every property
 * reads and writes its own private field with no validation, so values arrive exactly as the
 * caller or deserializer sets them.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace PluginCore.RPC
{
    public class BoxCADSettings
    {
        private int _projectId;
        private bool _hasBoxPage;
        private bool _uploadAllhidden;
        private bool _boxUploadRequired;
        private bool _showUploadLogTextBox;
        private bool _showPackages;
        /// <summary>
        /// Both extension lists start as null, not empty, and the setter stores the list reference
        /// it is given, so later changes made through that list show up here.
        /// </summary>
        private List<string> _allowedDrawingExtension;
        private List<string> _allowedModelExtension;

        public int ProjectID { get => _projectId; set => _projectId = value; }
        public bool HasBoxPage { get => _hasBoxPage; set => _hasBoxPage = value; }
        public bool UploadAllHiddden { get => _uploadAllhidden; set => _uploadAllhidden = value; }
        public bool BoxUploadRequired { get => _boxUploadRequired; set => _boxUploadRequired = value; }
        [DataMember(IsRequired = false)]
        public bool ShowUploadLogTextBox { get => _showUploadLogTextBox; set => _showUploadLogTextBox = value; }
        [DataMember(IsRequired = false)]
        public bool ShowPackages { get => _showPackages; set => _showPackages = value; }
        public List<string> AllowedDrawingExtension { get => _allowedDrawingExtension; set => _allowedDrawingExtension = value; }
        public List<string> AllowedModelExtension { get => _allowedModelExtension; set => _allowedModelExtension = value; }
    }
}
