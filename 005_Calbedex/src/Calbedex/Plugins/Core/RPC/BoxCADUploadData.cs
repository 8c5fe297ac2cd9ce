using System.Collections.Generic;
using System.Linq;

namespace Calbedex.Plugins.Core.RPC
{
    /// <summary>
    /// The whole upload data from the revit plugin to the NW plugin
    /// </summary>
    public class BoxCADUploadData
    {
        #region Properties

        /// <summary>
        /// Gets or sets the columns.
        /// </summary>
        /// <value>The columns.</value>
        public List<BoxCADColumn> Columns { get => columns; set => columns = value; }

        /// <summary>
        /// Gets or sets the folders.
        /// </summary>
        /// <value>The folders.</value>
        public List<BoxCADFolder> Folders { get => folders; set => folders = value; }

        /// <summary>
        /// Gets or sets the files.
        /// </summary>
        /// <value>The files.</value>
        public List<BoxCADFile> Files { get => files; set => files = value; }

        /// <summary>
        /// Gets or sets a value indicating whether [show status column].
        /// </summary>
        /// <value><c>true</c> if [show status column]; otherwise, <c>false</c>.</value>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = false)]
        public bool ShowStatusColumn { get => showStatusColumn; set => showStatusColumn = value; }

        /// <summary>
        /// Gets or sets the package upload items.
        /// </summary>
        /// <value>The package upload items.</value>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = false)]
        public List<BoxCADPackageUploadItem> PackageUploadItems { get => packageUploadItems; set => packageUploadItems = value; }

        /// <summary>
        /// Gets or sets a value indicating whether [package required].
        /// </summary>
        /// <value><c>true</c> if [package required]; otherwise, <c>false</c>.</value>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = false)]
        public bool PackageRequired { get => packageRequired; set => packageRequired = value; }



        /// <summary>
        /// Column list. It starts null and is never created here, so readers must check for null
        /// before iterating.
        /// </summary>
        List<BoxCADColumn> columns;
        /// <summary>
        /// Folder list. It has the same null default as the columns.
        /// </summary>
        List<BoxCADFolder> folders;
        /// <summary>
        /// File list. It has the same null default as the columns.
        /// </summary>
        List<BoxCADFile> files;

        /// <summary>
        /// Defaults to false, so the status column is hidden when the value is not sent.
        /// </summary>
        private bool showStatusColumn;

        /// <summary>
        /// Package items. This list is null when the sender leaves it out.
        /// </summary>
        private List<BoxCADPackageUploadItem> packageUploadItems;

        /// <summary>
        /// Defaults to false, so a package is optional unless it is set explicitly.
        /// </summary>
        private bool packageRequired;
        #endregion
    }
}
