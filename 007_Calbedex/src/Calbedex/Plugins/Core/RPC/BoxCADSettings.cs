/*
 * Stores an ID, four booleans and two lists of strings as a mutable value bag. Each value has a
 * plain get/set property over its own private field. No property validates, copies or derives
 * anything, so whatever a caller assigns is stored and returned unchanged.
 */
namespace Calbedex.Plugins.Core.RPC
{
    using System.Collections.Generic;
    using System.Runtime.Serialization;

    public class BoxCADSettings
    {
        private RpcID _ProjectID;

        public RpcID ProjectID
        {
            get { return _ProjectID; }
            set { _ProjectID = value; }
        }

        private bool _HasBoxPage;

        public bool HasBoxPage
        {
            get { return _HasBoxPage; }
            set { _HasBoxPage = value; }
        }

        private bool _UploadAllHiddden;

        public bool UploadAllHiddden
        {
            get { return _UploadAllHiddden; }
            set { _UploadAllHiddden = value; }
        }

        private bool _BoxUploadRequired;

        public bool BoxUploadRequired
        {
            get { return _BoxUploadRequired; }
            set { _BoxUploadRequired = value; }
        }

        private bool _ShowUploadLogTextBox;

        /// <summary>
        /// DataMember with IsRequired = false lets a serializer that honors the attribute read
        /// input that lacks this member, leaving the field at its default of false.
        /// </summary>
        [DataMember(IsRequired = false)]
        public bool ShowUploadLogTextBox
        {
            get { return _ShowUploadLogTextBox; }
            set { _ShowUploadLogTextBox = value; }
        }

        private bool _ShowPackages;

        [DataMember(IsRequired = false)]
        public bool ShowPackages
        {
            get { return _ShowPackages; }
            set { _ShowPackages = value; }
        }

        /// <summary>
        /// Neither list has an initializer, so each is null until assigned. The getter returns the
        /// stored list itself, so a caller who adds to it changes these settings directly.
        /// </summary>
        private List<string> _AllowedDrawingExtension;

        public List<string> AllowedDrawingExtension
        {
            get { return _AllowedDrawingExtension; }
            set { _AllowedDrawingExtension = value; }
        }

        private List<string> _AllowedModelExtension;

        public List<string> AllowedModelExtension
        {
            get { return _AllowedModelExtension; }
            set { _AllowedModelExtension = value; }
        }
    }
}
