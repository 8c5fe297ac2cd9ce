/*
 * Carries one package choice for an upload: a nullable long ID, a name and a description, each
 * stored as given with no checks.
 */
namespace Calbedex.Plugins.Core.RPC
{
    public class BoxCADPackageUploadItem
    {
        /// <summary>
        /// Long and nullable, so an absent ID stays null rather than reading as 0.
        /// </summary>
        private long? _packageID;

        private string _packageName;

        private string _description;

        public long? PackageID
        {
            get => _packageID;

            set
            {
                _packageID = value;
            }
        }

        public string PackageName
        {
            get => _packageName;

            set
            {
                _packageName = value;
            }
        }

        public string Description
        {
            get => _description;

            set
            {
                _description = value;
            }
        }
    }
}
