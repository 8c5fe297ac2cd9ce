/*
 * Carries one package entry for an upload as three plain settable values with no checks. PackageID
 * is a nullable long, so an entry can have a name and description but no ID. Reading
 * PackageID.Value in that case throws.
 */
namespace Calbedex.Plugins.Core.RPC
{
    public class BoxCADPackageUploadItem
    {
        private long? packageID;

        private string packageName;

        private string description;

        public long? PackageID
        {
            get
            {
                return packageID;
            }

            set
            {
                packageID = value;
            }
        }

        public string PackageName
        {
            get
            {
                return packageName;
            }

            set
            {
                packageName = value;
            }
        }

        public string Description
        {
            get
            {
                return description;
            }

            set
            {
                description = value;
            }
        }
    }
}
