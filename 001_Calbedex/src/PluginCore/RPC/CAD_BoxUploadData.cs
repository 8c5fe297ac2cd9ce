/*
 * Bundles the columns, folders and properties of an upload with package items and two flags into
 * one settable object. Only the last three members carry DataMember attributes, each marked as not
 * required.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace PluginCore.RPC
{
    public class CAD_BoxUploadData
    {
        public List<BoxCADColumn> Columns
        {
            get;
            set;
        }

        public List<BoxCADFolder> Folders
        {
            get;
            set;
        }

        public List<CAD_BoxProperty> Properties { get; set; }

        [DataMember(IsRequired = false)]
        public bool ShowStatusColumn { get; set; }

        [DataMember(IsRequired = false)]
        public List<BoxCADPackageUploadItem> PackageUploadItems { get; set; }

        [DataMember(IsRequired = false)]
        public bool PackageRequired { get; set; }
    }
    
}
