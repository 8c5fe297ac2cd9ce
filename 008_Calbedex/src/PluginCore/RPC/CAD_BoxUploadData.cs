/*
 * Bundles the lists and flags that travel together for an upload: columns, folders, properties and
 * package items, plus two flags. Every list getter returns the stored reference, which is null
 * until assigned. The flags default to false, and an optional member left out of incoming data
 * also keeps that value.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace PluginCore.RPC
{
    public class CAD_BoxUploadData
    {
        private List<BoxCADColumn> _columns;
        private List<BoxCADFolder> _folders;
        private List<CAD_BoxProperty> _properties;
        private bool _showStatusColumn;
        private List<BoxCADPackageUploadItem> _packageUploadItems;
        private bool _packageRequired;

        #region Public Properties

        public List<BoxCADColumn> Columns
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

        public List<BoxCADFolder> Folders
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

        public List<CAD_BoxProperty> Properties
        {
            get
            {
                return this._properties;
            }
            set
            {
                this._properties = value;
            }
        }

        /// <summary>
        /// Optional members: when a data contract serializer reads input without them,
        /// ShowStatusColumn and PackageRequired stay false and PackageUploadItems stays null.
        /// </summary>
        [DataMember(IsRequired = false)]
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

        [DataMember(IsRequired = false)]
        public List<BoxCADPackageUploadItem> PackageUploadItems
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
        /// Nothing here checks that PackageUploadItems is non-empty when this flag is true.
        /// </summary>
        [DataMember(IsRequired = false)]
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

        #endregion
    }
}
