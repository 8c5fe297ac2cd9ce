/*
 * Data holder describing one file entry: its names, its external and internal ids, folder and
 * version, whether it is a model file, its asset type, a property list, status choices and a path.
 * Each value is exposed as a get/set property over a private field.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Calbedex.Plugins.Core.RPC
{
    public class BoxCADFile
    {
        private string _Name;

        private string _ExistingBoxName;

        private string _ExternalID;

        /// <summary>
        /// The nullable ids are null until set, which lets a caller tell an unset id from a real
        /// one.
        /// </summary>
        private EntityId? _MasterID;

        private EntityId? _AreaFileID;

        private EntityId? _FolderID;

        private string _Version;

        /// <summary>
        /// Defaults to false until assigned.
        /// </summary>
        private bool _ModelFile;

        private string _AssetTypeName;

        /// <summary>
        /// Stays null until assigned. The class never creates the list itself.
        /// </summary>
        private List<BoxCADProperty> _Properties;

        private bool _StatusCodeRequired;

        private List<KeyValueRPC_IDString> _SelectableStatusKeyValues;

        private EntityId? _SelectedStatusID;

        private string _Path;

        public string Name
        {
            get {return _Name;}
            set {_Name = value;}
        }

        /// <summary>
        /// DataMember with IsRequired = false marks this member as optional for data contract
        /// serialization.
        /// </summary>
        [DataMember(IsRequired = false)]
        public string ExistingBoxName
        {
            get {return _ExistingBoxName;}
            set {_ExistingBoxName = value;}
        }


        public string ExternalID
        {
            get {return _ExternalID;}
            set {_ExternalID = value;}
        }

        public EntityId? MasterID
        {
            get {return _MasterID;}
            set {_MasterID = value;}
        }

        /// <summary>
        /// Also marked optional, like ExistingBoxName.
        /// </summary>
        [DataMember(IsRequired = false)]
        public EntityId? AreaFileID
        {
            get {return _AreaFileID;}
            set {_AreaFileID = value;}
        }

        public EntityId? FolderID
        {
            get {return _FolderID;}
            set {_FolderID = value;}
        }

        public string Version
        {
            get {return _Version;}
            set {_Version = value;}
        }

        public bool ModelFile
        {
            get {return _ModelFile;}
            set {_ModelFile = value;}
        }

        public string AssetTypeName
        {
            get {return _AssetTypeName;}
            set {_AssetTypeName = value;}
        }

        public List<BoxCADProperty> Properties
        {
            get {return _Properties;}
            set {_Properties = value;}
        }

        /// <summary>
        /// StatusCodeRequired, SelectableStatusKeyValues and SelectedStatusID are all marked
        /// optional, so they may be missing from serialized data.
        /// </summary>
        [DataMember(IsRequired = false)]
        public bool StatusCodeRequired
        {
            get {return _StatusCodeRequired;}
            set {_StatusCodeRequired = value;}
        }

        [DataMember(IsRequired = false)]
        public List<KeyValueRPC_IDString> SelectableStatusKeyValues
        {
            get {return _SelectableStatusKeyValues;}
            set {_SelectableStatusKeyValues = value;}
        }

        [DataMember(IsRequired = false)]
        public EntityId? SelectedStatusID
        {
            get {return _SelectedStatusID;}
            set {_SelectedStatusID = value;}
        }

        public string Path
        {
            get {return _Path;}
            set {_Path = value;}
        }
    }
}
