/*
 * Carries a package name, a description and a nullable 64-bit package ID.
 */
using System;
using System.Runtime.Serialization.Json;

namespace Calbedex.Plugins.Core.RPC
{
    public class BoxCADPackageUploadItem
    {
        public Int64? PackageID { get; set; }

        public string PackageName { get; set; }

        public string Description { get; set; }
    }
}
