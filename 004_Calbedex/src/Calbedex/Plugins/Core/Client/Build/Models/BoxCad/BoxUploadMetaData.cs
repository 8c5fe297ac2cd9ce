/*
 * Groups the inputs of one upload into one mutable holder with no behavior of its own: a file
 * name, a PDF path, a property list and several optional entity references. The class is internal,
 * so only code in the same assembly can create or read it. Each accessor passes values straight
 * through without checks.
 */
using System.Collections.Generic;
using Calbedex.Plugins.Core.Client.Shared.Models;

namespace Calbedex.Plugins.Core.Client.Build.Models.BoxCad
{
    internal class BoxUploadMetaData
    {
        private string filename;
        /// <summary>
        /// Nullable references stay null until set, so callers can tell an absent reference from a
        /// present one.
        /// </summary>
        private EntityId? masterId;
        private EntityId? areaFileId;
        private EntityId? folderId;
        /// <summary>
        /// The list is not created here, so readers must handle null. A list given to the setter is
        /// shared, not copied.
        /// </summary>
        private List<KeyValueRpc_IdString> properties;
        private EntityId? statusCodeId;
        private string dbePdfFilePath;
        private EntityId? uploadLogId;
        private EntityId? selectedPackageId;

        public string Filename
        {
            get { return filename; }
            set { filename = value; }
        }

        public EntityId? MasterID
        {
            get { return masterId; }
            set { masterId = value; }
        }

        public EntityId? AreaFileID
        {
            get { return areaFileId; }
            set { areaFileId = value; }
        }

        public EntityId? FolderID
        {
            get { return folderId; }
            set { folderId = value; }
        }

        public List<KeyValueRpc_IdString> Properties
        {
            get { return properties; }
            set { properties = value; }
        }

        public EntityId? StatusCodeID
        {
            get { return statusCodeId; }
            set { statusCodeId = value; }
        }

        public string DbePdfFilePath
        {
            get { return dbePdfFilePath; }
            set { dbePdfFilePath = value; }
        }

        public EntityId? UploadLogID
        {
            get { return uploadLogId; }
            set { uploadLogId = value; }
        }

        public EntityId? SelectedPackageID
        {
            get { return selectedPackageId; }
            set { selectedPackageId = value; }
        }
    }
}
