/*
 * Names a package: an optional numeric package ID that stays null when unset, a package name and a
 * description.
 */
namespace Calbedex.Plugins.Core.RPC
{
    public class BoxCADPackageUploadItem
    {
        private long? _PackageID;
        private string _PackageName;
        private string _Description;

        public long? PackageID { get => _PackageID; set => _PackageID = value; }
        public string PackageName { get => _PackageName; set => _PackageName = value; }
        public string Description { get => _Description; set => _Description = value; }

    }
}
