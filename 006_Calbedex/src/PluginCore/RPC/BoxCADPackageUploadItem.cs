/*
 * Holds one package upload entry as plain get/set properties: an optional package ID, a package
 * name and a description.
 */
using System;

namespace PluginCore.RPC
{
    public class BoxCADPackageUploadItem
    {
        /// <summary>
        /// Nullable and null until set, so an item can be built with a name but no package ID; null
        /// stays distinct from an ID of 0.
        /// </summary>
        System.Nullable<int> packageID;
        string packageName;
        string description;
        public System.Nullable<int> PackageID
        {
            get
            {
                return this.packageID;
            }
            set
            {
                this.packageID = value;
            }
        }
        public string PackageName
        {
            get
            {
                return this.packageName;
            }
            set
            {
                this.packageName = value;
            }
        }
        public string Description
        {
            get
            {
                return this.description;
            }
            set
            {
                this.description = value;
            }
        }
    }
}
