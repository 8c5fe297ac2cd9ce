/*
 * Carries the data for one CAD upload: lists of columns, folders and files, optional package
 * upload items, and two flags for a status column and for whether a package is required. Each
 * property reads and writes its private field directly. Lists are therefore shared by reference
 * and stay null until assigned.
 */
using System.Collections.Generic;

namespace PluginCore.RPC
{
    public class BoxCADUploadData
    {
        private List<BoxCADColumn> boxCADColumnList;
        private List<BoxCADFolder> boxCADFolderList;
        private List<BoxCADFile> boxCADFileList;

        private bool showStatusColumn;

        private List<BoxCADPackageUploadItem> packageUploadItems;
        private bool packageRequired;

        public List<BoxCADColumn> Columns
        {
            get
            {
                return boxCADColumnList;
            }

            set
            {
                boxCADColumnList = value;
            }
        }

        public List<BoxCADFolder> Folders
        {
            get
            {
                return boxCADFolderList;
            }

            set
            {
                boxCADFolderList = value;
            }
        }

        public List<BoxCADFile> Files
        {
            get
            {
                return boxCADFileList;
            }

            set
            {
                boxCADFileList = value;
            }
        }

        /// <summary>
        /// This flag is optional for data-contract deserialization, so input that omits it leaves
        /// it false.
        /// </summary>
        [System.Runtime.Serialization.DataMember(IsRequired = false)]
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

        /// <summary>
        /// This member is optional like the flags around it. When it is missing from input, the
        /// list stays null rather than empty, so consumers must null-check it before iterating.
        /// </summary>
        [System.Runtime.Serialization.DataMember(IsRequired = false)]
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
        /// If input omits this flag, it reads false, which is indistinguishable from an explicit
        /// false.
        /// </summary>
        [System.Runtime.Serialization.DataMember(IsRequired = false)]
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
