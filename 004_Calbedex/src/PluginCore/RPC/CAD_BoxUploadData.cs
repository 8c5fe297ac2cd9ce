using System.Collections.Generic;
using System.Runtime.Serialization;

namespace PluginCore.RPC
{
    /// <summary>
    /// Everything the table needs for an upload: columns, folders, editable properties and package
    /// choices.
    /// </summary>
    public class CAD_BoxUploadData
    {

        /// <summary>
        /// List of columns in table to be shown in Navisworks.
        /// </summary>
        public List<BoxCADColumn> Columns
        {
            get;
            set;
        }

        /// <summary>
        /// List of folders.
        /// </summary>
        public List<BoxCADFolder> Folders
        {
            get;
            set;
        }

        /// <summary>
        /// List of properties to be shown/editable in the table Navisworks.
        /// </summary>
        public List<CAD_BoxProperty> Properties
        {
            get;
            set;
        }

        /// <summary>
        /// This flag and PackageRequired are marked not required and fall back to false when
        /// absent.
        /// </summary>
        [DataMember(IsRequired = false)]
        public bool ShowStatusColumn { get; set; }

        /// <summary>
        /// List of package file bundling options.
        /// </summary>
        [DataMember(IsRequired = false)]
        public List<BoxCADPackageUploadItem> PackageUploadItems { get; set; }

        [DataMember(IsRequired = false)]
        public bool PackageRequired { get; set; }

    }
}
