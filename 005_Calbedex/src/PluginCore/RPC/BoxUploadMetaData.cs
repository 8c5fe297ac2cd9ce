/*
 * Carries the metadata sent with a file upload: the file name, optional master, area file, folder
 * and status code IDs, a list of KeyValueIntString properties, a DbePdfFilePath, and upload log
 * and package references. The nullable IDs let a caller leave any of them unset.
 */
namespace PluginCore.RPC
{
    public class BoxUploadMetaData
    {
        public string Filename { get; set; }
        public System.Nullable<int> MasterID { get; set; }
        /// <summary>
        /// IsRequired = false declares this member optional to the data-contract serializer, as on
        /// the other attributed members below.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = false)]
        public System.Nullable<int> AreaFileID { get; set; }
        public System.Nullable<int> FolderID { get; set; }
        public System.Collections.Generic.List<KeyValueIntString> Properties { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = false)]
        public System.Nullable<int> StatusCodeID { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = false)]
        public string DbePdfFilePath { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = false)]
        public System.Nullable<int> UploadLogID { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = false)]
        public System.Nullable<int> SelectedPackageID { get; set; }
    }
}
