/*
 * Plain data holder bundling the columns, folders and properties for an upload, plus flags for
 * showing a status column and requiring a package, and the package items themselves.
 */
using System.Collections.Generic;

namespace PluginCore.RPC
{
    public class CAD_BoxUploadData
    {
        #region Get|Set
        public List<BoxCADColumn> Columns { get; set; } 
        public List<BoxCADFolder> Folders { get; set; } 
        public List<CAD_BoxProperty> Properties { get; set; } 

        [System.Runtime.Serialization.DataMember(IsRequired = false)]
        public bool ShowStatusColumn { get; set; } 


        [System.Runtime.Serialization.DataMember(IsRequired = false)]
        public List<BoxCADPackageUploadItem> PackageUploadItems { get; set; } 


        [System.Runtime.Serialization.DataMember(IsRequired = false)]
        public bool PackageRequired { get; set; }
        #endregion
    }
}
