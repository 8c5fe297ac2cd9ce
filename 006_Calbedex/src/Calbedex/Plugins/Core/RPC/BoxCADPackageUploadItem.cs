/*
 * Data holder for an upload entry: an optional numeric package id, a name and a description.
 */
namespace Calbedex.Plugins.Core.RPC
{
    public class BoxCADPackageUploadItem
    {
        /// <summary>
        /// Null until set, so an unset id can be told apart from any real number.
        /// </summary>
        private long? _PackageID;

        private string _PackageName;

        private string _Description;

        public long? PackageID
        {
            get {return _PackageID;}
            set {_PackageID = value;}
        }

        public string PackageName
        {
            get {return _PackageName;}
            set {_PackageName = value;}
        }

        public string Description
        {
            get {return _Description;}
            set {_Description = value;}
        }
    }
}
