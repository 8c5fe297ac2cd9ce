using System.Collections.Generic;
using System.Runtime.Serialization;
using Newtonsoft.Json;

namespace PluginCore.RPC
{
    /// <summary>
    /// data contract BoxCadSettings contains all the needed communication settings for Navisworks and BoxCad
    /// Dont' change order of items.
    /// </summary>
    public class BoxCADSettings
    {
        /// <summary>
        /// Plain fields with no initializer, so an object built without a payload has ProjectID 0,
        /// all flags false and both extension lists null.
        /// </summary>
        private int _ProjectID;
        private bool _HasBoxPage;
        private bool _UploadAllHidden;
        private bool _BoxUploadRequired;
        private bool _ShowUploadLogTextBox;
        private bool _ShowPackages;
        /// <summary>
        /// Null until the payload sets them, so code that loops over these lists must handle null
        /// as well as empty.
        /// </summary>
        private List<string> _AllowedDrawingExtension;
        private List<string> _AllowedModelExtension;

        /// <summary>
        /// Boxcad Project ID
        /// </summary>
        public int ProjectID
        {
            get { return _ProjectID; }
            set { _ProjectID = value; }
        }

        /// <summary>
        /// Page like Drawings, Clash tests or Coming soon. This boolean is needed so we can decide if to show the result page after upload.
        /// </summary>
        public bool HasBoxPage
        {
            get
            { return _HasBoxPage; }
            set { _HasBoxPage = value; }
        }

        /// <summary>
        /// Set if hidden items should be uploaded as well.
        /// </summary>
        public bool UploadAllHiddden
        {
            get { return _UploadAllHidden; }
            set { _UploadAllHidden = value; }
        }

        /// <summary>
        /// Some users want to upload model without Boxcad.
        /// </summary>
        public bool BoxUploadRequired
        {
            get { return _BoxUploadRequired; }
            set { _BoxUploadRequired = value; }
        }

        /// <summary>
        /// Set if upload status should be shown or not.
        /// </summary>
        [DataMember(IsRequired = false)]
        public bool ShowUploadLogTextBox
        {
            get { return _ShowUploadLogTextBox; }
            set { _ShowUploadLogTextBox = value; }
        }

        /// <summary>
        /// Set if we should show packages
        /// </summary>
        [DataMember(IsRequired = false)]
        public bool ShowPackages
        {
            get { return _ShowPackages; }
            set { _ShowPackages = value; }
        }
        
        /// <summary>
        /// AllowedDrawingExtension are the file extensions.
        /// </summary>
        public List<string> AllowedDrawingExtension
        {
            get { return _AllowedDrawingExtension; }
            set { _AllowedDrawingExtension = value; }
        }

        /// <summary>
        /// AllowedModelExtension are the file extensions.
        /// </summary>
        public List<string> AllowedModelExtension
        {
            get { return _AllowedModelExtension; }
            set { _AllowedModelExtension = value; }
        }

    }
}
