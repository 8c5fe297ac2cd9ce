using System.Collections.Generic;
using System.Web;

namespace Calbedex.Plugins.Core.RPC
{
    /// <summary>
    /// One upload of one RVT file
    /// </summary>
    public class BoxUploadMetaData
    {
        #region Properties
        /// <summary>
        /// The filename of the revit file on the local machine
        /// </summary>
        string filename;

        /// <summary>
        /// The id of the VDC master
        /// </summary>
        PK? masterID;

        /// <summary>
        /// The optional file id for the area file
        /// </summary>
        PK? areaFileID;

        /// <summary>
        /// The folder to upload the file to
        /// </summary>
        PK? folderID;

        /// <summary>
        /// The key-value pairs of properties / values
        /// </summary>
        List<KeyValueRPC_IDString> properties;

        /// <summary>
        /// Gets or sets the status code ID.
        /// </summary>
        /// <value>The status code ID.</value>
        PK? statusCodeID;

        /// <summary>
        /// Gets or sets the DBE pdf file path.
        /// </summary>
        /// <value>The DBE pdf file path.</value>
        string dbePdfFilePath;

        /// <summary>
        /// The upload log ID
        /// </summary>
        PK? uploadLogID;

        /// <summary>
        /// Gets or sets the type of the box package.
        /// </summary>
        /// <value>The type of the box package.</value>
        PK? selectedPackageID;
        #endregion

        #region Accesors
        /// <summary>
        /// Gets or sets the filename of the revit file on the local machine
        /// </summary>
        public string Filename { get => filename; set => filename = value; }

        /// <summary>
        /// Gets or sets the id of the VDC master
        /// </summary>
        public PK? MasterID { get => masterID; set => masterID = value; }

        /// <summary>
        /// Gets or sets the optional file id for the area file
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = false)]
        public PK? AreaFileID { get => areaFileID; set => areaFileID = value; }

        /// <summary>
        /// Gets or sets the folder to upload the file to
        /// </summary>
        public PK? FolderID { get => folderID; set => folderID = value; }

        /// <summary>
        /// Gets or sets the key-value pairs of properties / values
        /// </summary>
        public List<KeyValueRPC_IDString> Properties { get => properties; set => properties = value; }

        /// <summary>
        /// Gets or sets the status code ID.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = false)]
        public PK? StatusCodeID { get => statusCodeID; set => statusCodeID = value; }

        /// <summary>
        /// Gets or sets the DBE pdf file path.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = false)]
        public string DbePdfFilePath { get => dbePdfFilePath; set => dbePdfFilePath = value; }

        /// <summary>
        /// Gets or sets the upload log ID
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = false)]
        public PK? UploadLogID { get => uploadLogID; set => uploadLogID = value; }

        /// <summary>
        /// Gets or sets the selected package ID.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = false)]
        public PK? SelectedPackageID { get => selectedPackageID; set => selectedPackageID = value; }
        #endregion

    }
}
