/*
 * Holds one package entry: a nullable PackageID that stays null until set, plus a name and a
 * description, each stored and returned unchanged.
 */
namespace Calbedex.Plugins.Core.RPC
{
    public class BoxCADPackageUploadItem
    {
        /// <summary>
        /// Nullable, so an item can carry a name and description while it has no ID yet.
        /// </summary>
        private System.Nullable<long> _packageID;
        public System.Nullable<long> PackageID
        {
            get
            {
                return this._packageID;
            }
            set
            {
                this._packageID = value;
            }
        }
        private string _packageName;
        public string PackageName
        {
            get
            {
                return this._packageName;
            }
            set
            {
                this._packageName = value;
            }
        }
        private string _description;
        public string Description
        {
            get
            {
                return this._description;
            }
            set
            {
                this._description = value;
            }
        }
    }
}
