/*
 * Collects the fields for one upload: a file name, optional IDs for master, area file, folder,
 * status code, upload log and selected package, a list of key/value property entries, and a PDF
 * path. Each is a plain get/set property over a private field, so values pass through unchanged.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Calbedex.Plugins.Core.RPC
{
    public class BoxUploadMetaData
    {
        private string _Filename;

        public string Filename
        {
            get { return _Filename; }
            set { _Filename = value; }
        }

        /// <summary>
        /// The IDs are nullable, so null marks an ID that was not given and stays distinct from any
        /// real ID value.
        /// </summary>
        private RpcID? _MasterID;

        public RpcID? MasterID
        {
            get { return _MasterID; }
            set { _MasterID = value; }
        }

        private RpcID? _AreaFileID;

        [DataMember(IsRequired = false)]
        public RpcID? AreaFileID
        {
            get { return _AreaFileID; }
            set { _AreaFileID = value; }
        }

        private RpcID? _FolderID;

        public RpcID? FolderID
        {
            get { return _FolderID; }
            set { _FolderID = value; }
        }

        /// <summary>
        /// Starts null, and the getter returns the stored list itself rather than a copy.
        /// </summary>
        private List<KeyValueRPC_IDString> _Properties;

        public List<KeyValueRPC_IDString> Properties
        {
            get { return _Properties; }
            set { _Properties = value; }
        }

        private RpcID? _StatusCodeID;

        [DataMember(IsRequired = false)]
        public RpcID? StatusCodeID
        {
            get { return _StatusCodeID; }
            set { _StatusCodeID = value; }
        }

        /// <summary>
        /// Held as a plain string. Nothing here checks that the path exists or is well formed.
        /// </summary>
        private string _DbePdfFilePath;

        [DataMember(IsRequired = false)]
        public string DbePdfFilePath
        {
            get { return _DbePdfFilePath; }
            set { _DbePdfFilePath = value; }
        }

        private RpcID? _UploadLogID;

        [DataMember(IsRequired = false)]
        public RpcID? UploadLogID
        {
            get { return _UploadLogID; }
            set { _UploadLogID = value; }
        }

        private RpcID? _SelectedPackageID;

        [DataMember(IsRequired = false)]
        public RpcID? SelectedPackageID
        {
            get { return _SelectedPackageID; }
            set { _SelectedPackageID = value; }
        }

    }
}
