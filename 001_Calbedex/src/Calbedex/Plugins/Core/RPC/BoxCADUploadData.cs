/*
 * Groups what an upload view receives: column definitions, folders, files and package upload
 * items, plus flags for a status column and for whether a package is required. Every property is a
 * direct get/set over its field.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Calbedex.Plugins.Core.RPC {
    public class BoxCADUploadData {
        /// <summary>
        /// None of the lists is created here, so each stays null until assigned.
        /// </summary>
        private List<BoxCADColumn> columns;
        private List<BoxCADFolder> folders;
        private List<BoxCADFile> files;
        private Boolean showStatusColumn;
        private List<BoxCADPackageUploadItem> packageUploadItems;
        private Boolean packageRequired;

        public List<BoxCADColumn> Columns {
            get { return this.columns; }
            set { this.columns = value; }
        }
        public List<BoxCADFolder> Folders {
            get { return this.folders; }
            set { this.folders = value; }
        }
        public List<BoxCADFile> Files {
            get { return this.files; }
            set { this.files = value; }
        }
        /// <summary>
        /// This and the two members below are marked not required, so missing values stay false or
        /// null.
        /// </summary>
        [DataMember(IsRequired = false)]
        public Boolean ShowStatusColumn {
            get { return this.showStatusColumn; }
            set { this.showStatusColumn = value; }
        }
        [DataMember(IsRequired = false)]
        public List<BoxCADPackageUploadItem> PackageUploadItems {
            get { return this.packageUploadItems; }
            set { this.packageUploadItems = value; }
        }
        [DataMember(IsRequired = false)]
        public Boolean PackageRequired {
            get { return this.packageRequired; }
            set { this.packageRequired = value; }
        }

    }
}
