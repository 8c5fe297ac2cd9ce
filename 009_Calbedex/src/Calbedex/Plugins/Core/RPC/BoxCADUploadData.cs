/*
 * Bundles the data of one upload: lists of BoxCADColumn, BoxCADFolder, BoxCADFile and
 * BoxCADPackageUploadItem objects, plus two flags. Each property is a plain get/set, so the lists
 * are shared by reference. No link between files, folders and packages is checked here.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;


namespace Calbedex.Plugins.Core.RPC
{
    public class BoxCADUploadData
    {
        private List<BoxCADColumn> columns;

        private List<BoxCADFolder> folders;

        private List<BoxCADFile> files;

        private bool showStatusColumn;

        private List<BoxCADPackageUploadItem> packageUploadItems;

        private bool packageRequired;

        public List<BoxCADColumn> Columns
        {
            get
            {
                return columns;
            }

            set
            {
                columns = value;
            }
        }

        public List<BoxCADFolder> Folders
        {
            get
            {
                return folders;
            }

            set
            {
                folders = value;
            }
        }

        public List<BoxCADFile> Files
        {
            get
            {
                return files;
            }

            set
            {
                files = value;
            }
        }

        /// <summary>
        /// The three members marked DataMember(IsRequired = false) may be missing from input. In
        /// that case ShowStatusColumn and PackageRequired read false and PackageUploadItems stays
        /// null.
        /// </summary>
        [DataMember(IsRequired = false)]
        public bool ShowStatusColumn
        {
            get
            {
                return showStatusColumn;
            }

            set
            {
                showStatusColumn = value;
            }
        }

        [DataMember(IsRequired = false)]
        public List<BoxCADPackageUploadItem> PackageUploadItems
        {
            get
            {
                return packageUploadItems;
            }

            set
            {
                packageUploadItems = value;
            }
        }

        /// <summary>
        /// PackageRequired is only a stored flag. Nothing here rejects it being true while
        /// PackageUploadItems is null or empty.
        /// </summary>
        [DataMember(IsRequired = false)]
        public bool PackageRequired
        {
            get
            {
                return packageRequired;
            }

            set
            {
                packageRequired = value;
            }
        }
    }
}
