/*
 * Carries one CAD file across the RPC layer: its name, its Path, an optional version and asset
 * type, its properties, and nullable IDs for master, area file, folder and selected status.
 * Several members carry DataMember with IsRequired set to false, which marks them as optional.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;

namespace Calbedex.Plugins.Core.RPC
{
    public class BoxCADFile
    {
        public string Name { get; set; }

        [DataMember(IsRequired = false)]
        public string ExistingBoxName { get; set; }

        public string ExternalID { get; set; }

        public EntityId? MasterID { get; set; }

        [DataMember(IsRequired = false)]
        public EntityId? AreaFileID { get; set; }

        public EntityId? FolderID { get; set; }

        public string Version { get; set; }

        public bool ModelFile { get; set; }

        public string AssetTypeName { get; set; }

        public List<BoxCADProperty> Properties { get; set; }

        [DataMember(IsRequired = false)]
        public bool StatusCodeRequired { get; set; }

        [DataMember(IsRequired = false)]
        public List<KeyValueRPC_IDString> SelectableStatusKeyValues { get; set; }

        [DataMember(IsRequired = false)]
        public EntityId? SelectedStatusID { get; set; }

        /// <summary>
        /// BoxCadSummaryPage joins this to Name with "/" to form the displayed file path.
        /// </summary>
        public String Path { get; set; }
    }
}
