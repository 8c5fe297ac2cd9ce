/*
 * Carries one file's description across the RPC layer as a plain data holder, with no logic in any
 * member. It groups the file's identity and location, its version and model-file flag, its asset
 * type and status choices, and a list of CAD_BoxProperty values. The status and asset type each
 * appear both as raw fields and as a CAD_Dropdown. Nothing here keeps those forms in step, so
 * whoever fills or reads the object must keep them consistent.
 */
using Autodesk.Navisworks.Api;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace PluginCore.RPC
{
    public class CAD_BoxFile
    {
        public string Name
        {
            get;
            set;
        }

        [DataMember(IsRequired = false)]
        public string ExistingBoxName { get; set; }

        public string ExternalID
        {
            get;
            set;
        }

        /// <summary>
        /// Nullable, so a missing master ID stays distinct from zero; the same holds for the area
        /// file, folder and selected status IDs.
        /// </summary>
        public int? MasterID
        {
            get;
            set;
        }

        [DataMember(IsRequired = false)]
        public int? AreaFileID 
        {
            get; 
            set; 
        }

        public int? FolderID
        {
            get;
            set;
        }

        public string Version
        {
            get;
            set;
        }

        public bool ModelFile
        {
            get;
            set;
        }

        public string AssetTypeName 
        {
            get; 
            set; 
        }

        public List<CAD_BoxProperty> Properties 
        {
            get; 
            set; 
        }

        [DataMember(IsRequired = false)]
        public bool StatusCodeRequired { get; set; }

        [DataMember(IsRequired = false)]
        public List<KeyValueIntString> SelectableStatusKeyValues { get; set; }
        
        /// <summary>
        /// Nothing checks that this ID appears among SelectableStatusKeyValues, or that it matches
        /// StatusDropdown.
        /// </summary>
        [DataMember(IsRequired = false)]
        public int? SelectedStatusID { get; set; }

        
        public string Path
        {
            get;
            set;
        }

        public CAD_Dropdown AssetTypeDropdown 
        {
            get; 
            set; 
        }
        public CAD_Dropdown StatusDropdown 
        {
            get; 
            set; 
        }
    }
}
