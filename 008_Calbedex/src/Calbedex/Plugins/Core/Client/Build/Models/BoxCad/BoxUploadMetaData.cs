/*
 * Plain data holder with settable properties and no behavior or checks. Every ID is a nullable
 * long, so an unset value stays null rather than zero.
 */
using System.Collections.Generic;
using Calbedex.Plugins.Core.Client.Shared.Models;

namespace Calbedex.Plugins.Core.Client.Build.Models.BoxCad
{
    internal class BoxUploadMetaData
    {
        public string Filename { get; set; }

        public long? MasterID { get; set; }

        public long? AreaFileID { get; set; }

        public long? FolderID { get; set; }

        /// <summary>
        /// Properties has no initializer, so it is null until a caller assigns a list.
        /// </summary>
        public List<KeyValueRpc_IdString> Properties { get; set; }


        public long? StatusCodeID { get; set; }

        public string DbePdfFilePath { get; set; }

        public long? UploadLogID { get; set; }

        public long? SelectedPackageID { get; set; }
    }
}
