/*
 * Describes one file: names, external and internal identifiers, a folder, a version, an asset
 * type, property values, status choices and a path. Members marked DataMember(IsRequired = false)
 * are declared as ones a data-contract serializer may find absent.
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
        /// These three identifiers are nullable, so an unset one stays null instead of holding a
        /// default ID.
        /// </summary>
        private STNETGUID? _MasterID;
        private STNETGUID? _AreaFileID;
        private STNETGUID? _FolderID;
        /// <summary>
        /// Kept as free text; no format is checked here.
        /// </summary>
        private string _Version;
        private bool _ModelFile;
        private string _AssetTypeName;
        /// <summary>
        /// Null until assigned; each entry carries one value in the shape defined by
        /// BoxCADProperty.
        /// </summary>
        private List<BoxCADProperty> _Properties;
        private bool _StatusCodeRequired;
        /// <summary>
        /// Null until assigned, like every list member here.
        /// </summary>
        private List<KeyValueRPC_IDString> _SelectableStatusKeyValues;
        private STNETGUID? _SelectedStatusID;
        private string _Path;

        public string Name { get => _Name; set => _Name = value; }
        [DataMember(IsRequired = false)]
        public string ExistingBoxName { get => _ExistingBoxName; set => _ExistingBoxName = value; }
        public string ExternalID { get => _ExternalID; set => _ExternalID = value; }
        /// <summary>
        /// Compare with FolderID and AreaFileID: all three can be null independently.
        /// </summary>
        public STNETGUID? MasterID { get => _MasterID; set => _MasterID = value; }
        [DataMember(IsRequired = false)]
        public STNETGUID? AreaFileID { get => _AreaFileID; set => _AreaFileID = value; }
        public STNETGUID? FolderID { get => _FolderID; set => _FolderID = value; }
        public string Version { get => _Version; set => _Version = value; }
        public bool ModelFile { get => _ModelFile; set => _ModelFile = value; }
        public string AssetTypeName { get => _AssetTypeName; set => _AssetTypeName = value; }
        public List<BoxCADProperty> Properties { get => _Properties; set => _Properties = value; }
        // Box status management
        [DataMember(IsRequired = false)]
        public bool StatusCodeRequired { get => _StatusCodeRequired; set => _StatusCodeRequired = value; }
        [DataMember(IsRequired = false)]
        public List<KeyValueRPC_IDString> SelectableStatusKeyValues { get => _SelectableStatusKeyValues; set => _SelectableStatusKeyValues = value; }
        [DataMember(IsRequired = false)]
        public STNETGUID? SelectedStatusID { get => _SelectedStatusID; set => _SelectedStatusID = value; }
        public string Path { get => _Path; set => _Path = value; }
    }
}
