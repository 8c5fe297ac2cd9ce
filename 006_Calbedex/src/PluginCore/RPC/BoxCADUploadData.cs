/*
 * Bundles what a CAD upload view needs (columns, folders, files and optional package items) as
 * plain settable properties; every list here stays null until a caller assigns it.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace PluginCore.RPC
{
    public class BoxCADUploadData
    {
        public List<BoxCADColumn> Columns { get; set; }

        public List<BoxCADFolder> Folders { get; set; }

        public List<BoxCADFile> Files { get; set; }

        [DataMember(IsRequired = false)]
        public bool ShowStatusColumn { get; set; }

        [DataMember(IsRequired = false)]
        public List<BoxCADPackageUploadItem> PackageUploadItems { get; set; }

        [DataMember(IsRequired = false)]
        public bool PackageRequired { get; set; }
    }
}
