/*
 * Groups lists of columns, folders, files and package items with two flags as a value bag. All are
 * plain get/set properties over private fields, with no checks and no links between the lists.
 */
namespace Calbedex.Plugins.Core.RPC
{
    using System.Collections.Generic;
    using System.Runtime.Serialization;

    public class BoxCADUploadData
    {
        /// <summary>
        /// Each list starts null and is stored by reference. Nothing here makes the column, folder
        /// and file lists agree with one another.
        /// </summary>
        private List<BoxCADColumn> _Columns;

        public List<BoxCADColumn> Columns
        {
            get { return _Columns; }
            set { _Columns = value; }
        }

        private List<BoxCADFolder> _Folders;

        public List<BoxCADFolder> Folders
        {
            get { return _Folders; }
            set { _Folders = value; }
        }

        private List<BoxCADFile> _Files;

        public List<BoxCADFile> Files
        {
            get { return _Files; }
            set { _Files = value; }
        }

        private bool _ShowStatusColumn;

        /// <summary>
        /// Members marked IsRequired = false may be missing from serialized input. In that case a
        /// flag reads false and the package list stays null.
        /// </summary>
        [DataMember(IsRequired = false)]
        public bool ShowStatusColumn
        {
            get { return _ShowStatusColumn; }
            set { _ShowStatusColumn = value; }
        }

        private List<BoxCADPackageUploadItem> _PackageUploadItems;

        [DataMember(IsRequired = false)]
        public List<BoxCADPackageUploadItem> PackageUploadItems
        {
            get { return _PackageUploadItems; }
            set { _PackageUploadItems = value; }
        }

        private bool _PackageRequired;

        [DataMember(IsRequired = false)]
        public bool PackageRequired
        {
            get { return _PackageRequired; }
            set { _PackageRequired = value; }
        }
    }
}
