/*
 * Groups lists of columns, folders, properties and package upload items with two flags into one
 * object. Each list starts null and its setter stores the caller's list object, not a copy; both
 * flags default to false.
 */
using System.Collections.Generic;

namespace PluginCore.RPC
{
    public class CAD_BoxUploadData
    {
        private List<BoxCADColumn> _columns;
        public List<BoxCADColumn> Columns { get { return _columns; } set { _columns = value; } }

        private List<BoxCADFolder> _folders;
        public List<BoxCADFolder> Folders { get { return _folders; } set { _folders = value; } }

        private List<CAD_BoxProperty> _properties;
        public List<CAD_BoxProperty> Properties { get { return _properties; } set { _properties = value; } }

        private bool _showStatusColumn;
        /// <summary>
        /// Declared with IsRequired = false, as are PackageUploadItems and PackageRequired, so
        /// these three members are marked optional for serialization.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = false)]
        public bool ShowStatusColumn { get { return _showStatusColumn; } set { _showStatusColumn = value; } }

        private List<BoxCADPackageUploadItem> _packageUploadItems;
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = false)]
        public List<BoxCADPackageUploadItem> PackageUploadItems { get { return _packageUploadItems; } set { _packageUploadItems = value; } }

        private bool _packageRequired; 
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = false)]
        public bool PackageRequired { get { return _packageRequired; } set { _packageRequired = value; } }
    }
}
