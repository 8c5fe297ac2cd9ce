/*
 * Groups the data for an upload: lists of columns, folders, files and package items, plus two bool
 * flags. Each property stores and returns its field as given, so the lists start null and are
 * shared by reference with whoever reads them. The class itself does not link files to folders or
 * packages, and it does not check PackageRequired against PackageUploadItems; that is left to the
 * code that fills and reads it.
 */
namespace Calbedex.Plugins.Core.RPC
{
    public class BoxCADUploadData
    {
        private System.Collections.Generic.List<RPC.BoxCADColumn> _columns;
        public System.Collections.Generic.List<RPC.BoxCADColumn> Columns
        {
            get
            {
                return this._columns;
            }
            set
            {
                this._columns = value;
            }
        }
        private System.Collections.Generic.List<RPC.BoxCADFolder> _folders;
        public System.Collections.Generic.List<RPC.BoxCADFolder> Folders
        {
            get
            {
                return this._folders;
            }
            set
            {
                this._folders = value;
            }
        }
        private System.Collections.Generic.List<RPC.BoxCADFile> _files;
        public System.Collections.Generic.List<RPC.BoxCADFile> Files
        {
            get
            {
                return this._files;
            }
            set
            {
                this._files = value;
            }
        }
        private bool _showStatusColumn;
        /// <summary>
        /// Reads false until set; IsRequired=false declares it optional for data-contract
        /// serialization.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=false)]
        public bool ShowStatusColumn
        {
            get
            {
                return this._showStatusColumn;
            }
            set
            {
                this._showStatusColumn = value;
            }
        }
        /// <summary>
        /// Declared optional, so this list may stay null even when the other lists are filled.
        /// </summary>
        private System.Collections.Generic.List<RPC.BoxCADPackageUploadItem> _packageUploadItems;
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=false)]
        public System.Collections.Generic.List<RPC.BoxCADPackageUploadItem> PackageUploadItems
        {
            get
            {
                return this._packageUploadItems;
            }
            set
            {
                this._packageUploadItems = value;
            }
        }
        /// <summary>
        /// Only a flag: nothing in this class requires PackageUploadItems to be non-empty when it
        /// is true.
        /// </summary>
        private bool _packageRequired;
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=false)]
        public bool PackageRequired
        {
            get
            {
                return this._packageRequired;
            }
            set
            {
                this._packageRequired = value;
            }
        }
    }
}
