/*
 * Describes one file by name, identifiers, folder, version, model flag, asset type name, property
 * list, status options and path.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace PluginCore.RPC
{
    public class BoxCADFile
    {
        public string Name { get; set; }

        /// <summary>
        /// Marked not required for data-contract serialization, as are AreaFileID,
        /// StatusCodeRequired, SelectableStatusKeyValues and SelectedStatusID.
        /// </summary>
        [DataMember(IsRequired = false)]
        public string ExistingBoxName { get; set; }

        public string ExternalID { get; set; }

        public int? MasterID { get; set; }

        [DataMember(IsRequired = false)]
        public int? AreaFileID { get; set; }

        public int? FolderID { get; set; }
        
        public string Version { get; set; }

        public bool ModelFile { get; set; }

        public string AssetTypeName { get; set; }

        /// <summary>
        /// Starts null unless set, as SelectableStatusKeyValues does.
        /// </summary>
        public List<BoxCADProperty> Properties { get; set; }

        [DataMember(IsRequired = false)]
        public bool StatusCodeRequired { get; set; }

        [DataMember(IsRequired = false)]
        public List<KeyValueIntString> SelectableStatusKeyValues { get; set; }

        /// <summary>
        /// Nullable, so a file may have no selected status.
        /// </summary>
        [DataMember(IsRequired = false)]
        public int? SelectedStatusID { get; set; }

        public string Path { get; set; }
    }
}
