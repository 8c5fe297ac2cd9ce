namespace PluginCore.RPC
{
    /// <summary>
    /// A null PackageID means no existing package is named; set it to update an existing package.
    /// </summary>
    public class BoxCADPackageUploadItem
    {
        /// <summary>
        /// Optional to use when updating an existing package.
        /// </summary>
        public int? PackageID { get; set; }

        /// <summary>
        /// Name of the package.
        /// </summary>
        public string PackageName { get; set; }

        /// <summary>
        /// Optional description of the package.
        /// </summary>
        public string Description { get; set; }
    }
}
