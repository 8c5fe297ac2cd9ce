/*
 * A property bag describing one file, with no behaviour beyond storing values in backing fields.
 * It carries identifiers (ExternalID and the nullable MasterID, AreaFileID and FolderID), text
 * fields and a ModelFile flag. It also holds a list of CAD_BoxProperty values, the status choices
 * with a selected id, and two CAD_Dropdown objects. Nothing here checks that these values agree
 * with each other, so any consistency is up to the caller.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Calbedex.Plugins.Core.RPC
{
    public class CAD_BoxFile
    {
        private string _Name;
        public string Name { get { return _Name; } set { _Name = value; } }

        private string _ExistingBoxName;
        [DataMember(IsRequired = false)]
        public string ExistingBoxName { get { return _ExistingBoxName; } set { _ExistingBoxName = value; } }

        private string _ExternalID;
        public string ExternalID { get { return _ExternalID; } set { _ExternalID = value; } }

        /// <summary>
        /// The nullable ids use null for "no value", which is distinct from 0. All of them stay
        /// null until a caller assigns them.
        /// </summary>
        private long? _MasterID;
        public long? MasterID { get { return _MasterID; } set { _MasterID = value; } }

        private long? _AreaFileID;
        [DataMember(IsRequired = false)]
        public long? AreaFileID { get { return _AreaFileID; } set { _AreaFileID = value; } }

        private long? _FolderID;
        public long? FolderID { get { return _FolderID; } set { _FolderID = value; } }

        private string _Version;
        public string Version { get { return _Version; } set { _Version = value; } }

        private bool _ModelFile;
        public bool ModelFile { get { return _ModelFile; } set { _ModelFile = value; } }

        private string _AssetTypeName;
        public string AssetTypeName { get { return _AssetTypeName; } set { _AssetTypeName = value; } }

        /// <summary>
        /// Starts as null and is never created here. The setter stores the caller's list reference,
        /// so later changes to that list show through this object.
        /// </summary>
        private List<CAD_BoxProperty> _Properties;
        public List<CAD_BoxProperty> Properties { get { return _Properties; } set { _Properties = value; } }

        /// <summary>
        /// Defaults to false when never set.
        /// </summary>
        private bool _StatusCodeRequired;
        [DataMember(IsRequired = false)]
        public bool StatusCodeRequired { get { return _StatusCodeRequired; } set { _StatusCodeRequired = value; } }

        private List<KeyValueRPC_IDString> _SelectableStatusKeyValues;
        [DataMember(IsRequired = false)]
        public List<KeyValueRPC_IDString> SelectableStatusKeyValues { get { return _SelectableStatusKeyValues; } set { _SelectableStatusKeyValues = value; } }

        /// <summary>
        /// Not checked against SelectableStatusKeyValues, so it may hold an id that is not in that
        /// list, or a value while the list is null.
        /// </summary>
        private long? _SelectedStatusID;
        [DataMember(IsRequired = false)]
        public long? SelectedStatusID { get { return _SelectedStatusID; } set { _SelectedStatusID = value; } }

        private string _Path;
        public string Path { get { return _Path; } set { _Path = value; } }

        /// <summary>
        /// Both dropdown references start as null, so readers must handle a missing dropdown.
        /// </summary>
        private CAD_Dropdown _AssetTypeDropdown;
        public CAD_Dropdown AssetTypeDropdown { get { return _AssetTypeDropdown; } set { _AssetTypeDropdown = value; } }

        private CAD_Dropdown _StatusDropdown;
        public CAD_Dropdown StatusDropdown { get { return _StatusDropdown; } set { _StatusDropdown = value; } }

    }
}
