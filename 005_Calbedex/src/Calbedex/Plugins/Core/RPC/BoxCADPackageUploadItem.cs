/*
 * Holds one package entry: an optional numeric package ID, a name and a description, each behind a
 * plain getter and setter.
 */
namespace Calbedex.Plugins.Core.RPC
{
    public class BoxCADPackageUploadItem
    {
        /// <summary>
        /// A plain long? rather than RPCLong; null until set, which keeps an unset ID apart from 0.
        /// </summary>
        private long? _packageID;
        private string _packageName;
        private string _description;

        public long? PackageID
        {
            get
            {
                return _packageID;
            }
            set
            {
                this._packageID = value;
            }
        }

        public string PackageName
        {
            get
            {
                return _packageName;
            }
            set
            {
                this._packageName = value;
            }
        }

        public string Description
        {
            get
            {
                return _description;
            }
            set
            {
                this._description = value;
            }
        }
    }
}
