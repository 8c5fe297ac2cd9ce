using System.Collections.Generic;

namespace PluginCore.RPC
{
    /// <summary>
    /// File or asset record exchanged with the service. The members marked DataMember(IsRequired =
    /// false) may be absent in incoming data, and the nullable IDs stay null when the service holds
    /// no matching record.
    /// </summary>
    public class BoxCADFile
    {
        /// <summary>
        /// Name of the file.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Name of the asset in the asset register in Asset Management.
        /// <remarks>For synchronisation into the asset register during model file uploads, optional.</remarks>
        /// </summary>
        [System.Runtime.Serialization.DataMember(IsRequired = false)]
        public string ExistingBoxName { get; set; }

        /// <summary>
        /// The externalID in the asset register. If the ExistingBoxName is giving, this is the existing BoxCAD's external ID.        
        /// </summary>
        /// <remarks>Optional when used in the Asset Management Data Downloader. Can be set to a virtual ID, e.g. file name, in the format "ProserverName.assets.ProjectName.FileName".</remarks>
        public string ExternalID { get; set; }

        /// <summary>
        /// Id of the box in Asset Management.
        /// </summary>
        public int? MasterID { get; set; }

        /// <summary>
        /// Id of the form in Engineering Data if relevant. Null for files that won't show a form e.g. model files.
        /// </summary>
        [System.Runtime.Serialization.DataMember(IsRequired = false)]
        public int? AreaFileID { get; set; }

        /// <summary>
        /// Id of the folder the asset is located in.
        /// </summary>
        public int? FolderID { get; set; }

        /// <summary>
        /// Current version of the file.
        /// </summary>
        public string Version { get; set; }

        /// <summary>
        /// True if the asset is a model file, otherwise false.
        /// </summary>
        public bool ModelFile { get; set; }

        /// <summary>
        /// Name of the asset type in Asset Management's asset type register.
        /// </summary>
        /// <remarks>For synchronisation into the asset register during model file uploads, optional.</remarks>
        public string AssetTypeName { get; set; }

        /// <summary>
        /// List of asset properties for the exiting asset.
        /// </summary>
        public List<BoxCADProperty> Properties { get; set; }

        /// <summary>
        /// True if status code is required to be added to the asset while editing it's properties in Engineering Data.
        /// </summary>
        [System.Runtime.Serialization.DataMember(IsRequired = false)]
        public bool StatusCodeRequired { get; set; }

        /// <summary>
        /// All the possible status codes which can be selected if <see cref="StatusCodeRequired"/> is true. Otherwise null.
        /// </summary>
        [System.Runtime.Serialization.DataMember(IsRequired = false)]
        public List<KeyValueIntString> SelectableStatusKeyValues { get; set; }

        /// <summary>
        /// The selected status code if <see cref="StatusCodeRequired"/> is true. Otherwise null.
        /// </summary>
        [System.Runtime.Serialization.DataMember(IsRequired = false)]
        public int? SelectedStatusID { get; set; }

        /// <summary>
        /// The path of the asset inside its project.
        /// </summary>
        public string Path { get; set; }
    }
}
