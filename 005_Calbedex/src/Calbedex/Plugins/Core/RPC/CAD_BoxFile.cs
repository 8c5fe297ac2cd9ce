/*
 * Describes one file entry: its name and IDs, its version and asset type, its properties, its
 * status choices and its dropdown state. The long IDs are nullable, so a missing link is null
 * rather than zero. Each member is a plain get/set property with no validation.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Calbedex.Plugins.Core.RPC
{
    public class CAD_BoxFile
    {
        public string Name { get; set; }
        /// <summary>
        /// IsRequired = false means a serializer that honours DataMember accepts input without this
        /// member.
        /// </summary>
        [DataMember(IsRequired = false)]
        public string ExistingBoxName { get; set; }
        public string ExternalID { get; set; }
        public long? MasterID { get; set; }
        [DataMember(IsRequired = false)]
        public long? AreaFileID { get; set; }
        public long? FolderID { get; set; }
        public string Version { get; set; }
        public bool ModelFile { get; set; }
        public string AssetTypeName { get; set; }
        public List<CAD_BoxProperty> Properties { get; set; }
        [DataMember(IsRequired = false)]
        public bool StatusCodeRequired { get; set; }
        [DataMember(IsRequired = false)]
        public List<KeyValueRPC_IDString> SelectableStatusKeyValues { get; set; }
        [DataMember(IsRequired = false)]
        public long? SelectedStatusID { get; set; }
        public string Path { get; set; }
        /// <summary>
        /// These dropdowns exist alongside AssetTypeName and SelectedStatusID, and nothing here
        /// keeps the two forms in sync.
        /// </summary>
        public CAD_Dropdown AssetTypeDropdown { get; set; }
        public CAD_Dropdown StatusDropdown { get; set; }
    }
}
