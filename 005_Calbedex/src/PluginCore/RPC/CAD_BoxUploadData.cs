/*
 * Groups the data for an upload: column and folder definitions, shared property definitions,
 * package upload items and two flags. Each list starts null and is returned by reference. Three
 * members are marked optional for serialization, so a payload without them leaves their defaults
 * (false, null).
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace PluginCore.RPC
{
    public class CAD_BoxUploadData
    {
        private List<BoxCADColumn> columns;
        private List<BoxCADFolder> folders;
        private List<CAD_BoxProperty> properties;

        private bool showStatusColumn;
        private List<BoxCADPackageUploadItem> packageUploadItems;
        private bool packageRequired;

        public List<BoxCADColumn> Columns
        {
            get { return columns; }
            set { columns = value; }
        }

        public List<BoxCADFolder> Folders
        {
            get { return folders; }
            set { folders = value; }
        }

        public List<CAD_BoxProperty> Properties
        {
            get { return properties; }
            set { properties = value; }
        }

        /// <summary>
        /// Optional; if it is left out, the flag stays false.
        /// </summary>
        [DataMember(IsRequired = false)]
        public bool ShowStatusColumn
        {
            get { return showStatusColumn; }
            set { showStatusColumn = value; }
        }

        /// <summary>
        /// Optional; nothing here checks this list against PackageRequired, so it may be null while
        /// that flag is true.
        /// </summary>
        [DataMember(IsRequired = false)]
        public List<BoxCADPackageUploadItem> PackageUploadItems
        {
            get { return packageUploadItems; }
            set { packageUploadItems = value; }
        }

        [DataMember(IsRequired = false)]
        public bool PackageRequired
        {
            get { return packageRequired; }
            set { packageRequired = value; }
        }
    }
}
