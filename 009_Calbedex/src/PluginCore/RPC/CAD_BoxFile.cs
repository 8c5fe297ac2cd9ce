/*
 * Plain data holder for one file: its name, identifiers, folder and version, asset type, a list of
 * CAD_BoxProperty values and the status choices offered for it. It has no logic; every member is
 * an auto-property that stays null, false or zero until a caller sets it.
 */
using System;
using System.Collections.Generic;

namespace PluginCore.RPC
{
    public class CAD_BoxFile
    {
        #region Get|Set
        public string Name { get; set; } 

        [System.Runtime.Serialization.DataMember(IsRequired = false)]
        public string ExistingBoxName { get; set; }
        public string ExternalID { get; set; }
        /// <summary>
        /// Nullable, so an unset id stays null rather than reading as zero.
        /// </summary>
        public int? MasterID { get; set; }


        [System.Runtime.Serialization.DataMember(IsRequired = false)]
        public int? AreaFileID { get; set; } 

        public int? FolderID { get; set; } 
        public string Version { get; set; } 
        public bool ModelFile { get; set; } 
        public string AssetTypeName { get; set; } 
        public List<CAD_BoxProperty> Properties { get; set; } 

        [System.Runtime.Serialization.DataMember(IsRequired = false)]
        public bool StatusCodeRequired { get; set; } 


        [System.Runtime.Serialization.DataMember(IsRequired = false)]
        public List<KeyValueIntString> SelectableStatusKeyValues { get; set; } 


        [System.Runtime.Serialization.DataMember(IsRequired = false)]
        public int? SelectedStatusID { get; set; } 

        public string Path { get; set; } 
        public CAD_Dropdown AssetTypeDropdown { get; set; } 
        public CAD_Dropdown StatusDropdown { get; set; }
        #endregion
    }
}
