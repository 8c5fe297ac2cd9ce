/*
 * Names an upload package, with a nullable package ID and a description.
 */
namespace PluginCore.RPC
{
    public class BoxCADPackageUploadItem
    {
        public int? PackageID { get; set; }

        public string PackageName { get; set; }

        public string Description { get; set; }
    }
}
