/*
 * Carries the metadata sent along with an uploaded file: its filename, optional master, area-file,
 * folder, status-code, upload-log and package IDs, a PDF path and a list of key-value properties.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;


namespace PluginCore.RPC
{
    public class BoxUploadMetaData
    {
        public string Filename { get; set; }
        public int? MasterID { get; set; }
        /// <summary>
        /// Five members carry DataMember with IsRequired = false, marking them optional in
        /// serialization; MasterID and FolderID are nullable too but have no attribute.
        /// </summary>
        [DataMember(IsRequired = false)] public int? AreaFileID { get; set; }
        public int? FolderID { get; set; }
        public List<KeyValueIntString> Properties { get; set; }
        [DataMember(IsRequired = false)] public int? StatusCodeID { get; set; }
        [DataMember(IsRequired = false)] public string DbePdfFilePath { get; set; }
        [DataMember(IsRequired = false)] public int? UploadLogID { get; set; }
        [DataMember(IsRequired = false)] public int? SelectedPackageID { get; set; }
    }
}
