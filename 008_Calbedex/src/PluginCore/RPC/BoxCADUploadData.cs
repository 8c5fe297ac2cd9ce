/*
 * Carries the column, folder and file lists plus package upload items for a CAD upload view; each
 * property is a direct field accessor, and nothing keeps the lists in step with one another.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace PluginCore.RPC
{
    public class BoxCADUploadData
    {
        private List<BoxCADColumn> _columns;
        private List<BoxCADFolder> _folders;
        private List<BoxCADFile> _files;
        private bool _showStatusColumn;
        private List<BoxCADPackageUploadItem> _packageUploadItems;
        private bool _packageRequired;

        public List<BoxCADColumn> Columns { get => _columns; set => _columns = value; }
        public List<BoxCADFolder> Folders { get => _folders; set => _folders = value; }
        public List<BoxCADFile> Files { get => _files; set => _files = value; }
        /// <summary>
        /// These members are marked optional, so when they are absent from the payload they keep
        /// their defaults: false for the flags and null for the package list.
        /// </summary>
        [DataMember(IsRequired = false)]
        public bool ShowStatusColumn { get => _showStatusColumn; set => _showStatusColumn = value; }
        [DataMember(IsRequired = false)]
        public List<BoxCADPackageUploadItem> PackageUploadItems { get => _packageUploadItems; set => _packageUploadItems = value; }
        [DataMember(IsRequired = false)]
        public bool PackageRequired { get => _packageRequired; set => _packageRequired = value; }
    }
}
