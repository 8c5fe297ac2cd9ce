/*
 * Carries the metadata sent with a file upload: its name, target IDs, a property list and optional
 * status and log references, all as settable properties over private fields.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace PluginCore.RPC
{
    public class BoxUploadMetaData
    {
        string filename;
        int? masterID;
        int? areaFileID;
        int? folderID;
        List<KeyValueIntString> properties;
        int? statusCodeID;
        string dbePdfFilePath;
        int? uploadLogID;
        /// <summary>
        /// The explicit null matches the default for int?, so this initializer changes nothing.
        /// </summary>
        int? selectedPackageID = null;

        public string Filename { get => filename; set => filename = value; }
        public int? MasterID { get => masterID; set => masterID = value; }
        /// <summary>
        /// IsRequired = false lets a serializer that honours DataMember accept this member when it
        /// is absent; the same marking repeats on the later optional members.
        /// </summary>
        [DataMember(IsRequired = false)]
        public int? AreaFileID { get => areaFileID; set => areaFileID = value; }
        public int? FolderID { get => folderID; set => folderID = value; }
        public List<KeyValueIntString> Properties { get => properties; set => properties = value; }
        [DataMember(IsRequired = false)]
        public int? StatusCodeID { get => statusCodeID; set => statusCodeID = value; }
        [DataMember(IsRequired = false)]
        public string DbePdfFilePath { get => dbePdfFilePath; set => dbePdfFilePath = value; }
        [DataMember(IsRequired = false)]
        public int? UploadLogID { get => uploadLogID; set => uploadLogID = value; }
        [DataMember(IsRequired = false)]
        public int? SelectedPackageID { get => selectedPackageID; set => selectedPackageID = value; }
    }
}
