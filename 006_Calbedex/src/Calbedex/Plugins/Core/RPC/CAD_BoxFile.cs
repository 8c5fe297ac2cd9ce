using System.Collections.Generic;
using System.Runtime.Serialization;
using Calbedex.ShardDiscoveryService.ApiClient;

namespace Calbedex.Plugins.Core.RPC
{
    /// <summary>
    /// Defines the data required to create or update a file in Calbedex Box.
    /// </summary>
    public class CAD_BoxFile
    {
        public string Name { get; set; }

        /// <summary>
        /// Marked not required, so a message may leave it out; it then stays null.
        /// </summary>
        [DataMember(IsRequired = false)]
        public string ExistingBoxName { get; set; }

        public string ExternalID { get; set; }

        public EntityId? MasterID { get; set; }

        /// <summary>
        /// The ID of the AreaFile this datafile should be attached toT
        /// </summary>
        [DataMember(IsRequired = false)]
        public EntityId? AreaFileID { get; set; }

        /// <summary>
        /// Must be either null (root folder) or refer to an existing file.
        /// </summary>
        public EntityId? FolderID { get; set; }

        public string Version { get; set; }

        public bool ModelFile { get; set; }

        public string AssetTypeName { get; set; }

        /// <summary>
        /// There is no initialiser, so this list is null unless set; check before adding entries.
        /// </summary>
        public List<CAD_BoxProperty> Properties { get; set; }

        /// <summary>
        /// Also optional in messages; when it is left out it stays false.
        /// </summary>
        [DataMember(IsRequired = false)]
        public bool StatusCodeRequired { get; set; }

        /// <summary>
        /// The CODE values that revisions of the file can have while retaining the file name.
        /// Key value is the Status MasterId and display value is the name of the status code (ex: S0).
        /// </summary>
        [DataMember(IsRequired = false)]
        public List<KeyValueRPC_IDString> SelectableStatusKeyValues { get; set; }

        /// <summary>
        /// Master Id for the Status code, for reference and indentification.
        /// </summary>
        [DataMember(IsRequired = false)]
        public EntityId? SelectedStatusID { get; set; }

        /// <summary>
        /// The coordinate path in the Calbedex Box drive eg(Internal/Models/uwf-project/Site Plan.nwc). Only needed for the request GetBoxCADDetailsRPCAsync
        /// </summary>
        public string Path { get; set; }

        /// <summary>
        /// Holds the available AssetTypes
        /// </summary>
        public CAD_Dropdown AssetTypeDropdown { get; set; }

        /// <summary>
        /// Holds the available StatusCodes
        /// </summary>
        public CAD_Dropdown StatusDropdown { get; set; }
    }
}
