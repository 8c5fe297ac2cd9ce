using PluginCore.Extensions;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace PluginCore.RPC
{
    /// <summary>
    /// File details sent with an upload. The nullable ids let the sender omit a master, area file,
    /// folder, status code, upload log or package without falling back to 0.
    /// </summary>
    public class BoxUploadMetaData
    {
        /// <summary>
        /// Gets or sets the filename.
        /// </summary>
        /// <value>
        /// The filename.
        /// </value>
        public string Filename { get; set; }
        /// <summary>
        /// Null means no master id is given, which is different from 0.
        /// </summary>
        public int? MasterID { get; set; }
        /// <summary>
        /// Gets or sets the area file identifier.
        /// </summary>
        /// <value>
        /// The area file identifier.
        /// </value>
        [DataMember(IsRequired = false)]
        public int? AreaFileID { get; set; }
        /// <summary>
        /// Gets or sets the folder identifier.
        /// </summary>
        /// <value>
        /// The folder identifier.
        /// </value>
        public int? FolderID { get; set; }
        /// <summary>
        /// Gets or sets the properties.
        /// </summary>
        /// <value>
        /// The properties.
        /// </value>
        public List<KeyValueIntString> Properties { get; set; }
        /// <summary>
        /// IsRequired = false lets deserialization succeed when the member is absent, leaving the
        /// property null.
        /// </summary>
        [DataMember(IsRequired = false)]
        public int? StatusCodeID { get; set; }
        /// <summary>
        /// Absent or null when there is no accompanying PDF path.
        /// </summary>
        [DataMember(IsRequired = false)]
        public string DbePdfFilePath { get; set; }
        /// <summary>
        /// Null when no upload log entry is linked.
        /// </summary>
        [DataMember(IsRequired = false)]
        public int? UploadLogID { get; set; }
        /// <summary>
        /// Null when no package is selected, which keeps it distinct from a package with id 0.
        /// </summary>
        [DataMember(IsRequired = false)]
        public int? SelectedPackageID { get; set; }
    }
}
