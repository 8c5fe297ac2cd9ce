/*
 * Holds a package ID, name and description as plain get/set properties over private fields, with
 * no checks or defaults beyond those of the types.
 */
namespace PluginCore.RPC
{
    public class BoxCADPackageUploadItem
    {
        #region Private Fields
        /// <summary>
        /// PackageID is nullable, so an item can be built with only a name and description, and the
        /// ID stays null until assigned.
        /// </summary>
        private int? mPackageID;
        private string mPackageName;
        private string mDescription;
        #endregion

        #region Public Properties

        public int? PackageID
        {
            get
            {
                return mPackageID;
            }
            set
            {
                mPackageID = value;
            }
        }

        public string PackageName
        {
            get
            {
                return mPackageName;
            }
            set
            {
                mPackageName = value;
            }
        }

        public string Description
        {
            get
            {
                return mDescription;
            }
            set
            {
                mDescription = value;
            }
        }


        #endregion
    }
}
