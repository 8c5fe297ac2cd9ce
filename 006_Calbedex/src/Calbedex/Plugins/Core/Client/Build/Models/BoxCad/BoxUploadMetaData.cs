/*
 * Internal property bag for an upload: a file name, optional Id references, a property list and a
 * PDF path. Every Id is nullable, so an absent reference stays null.
 */
using System.Collections.Generic;
using Calbedex.Plugins.Core.Client.Shared.Models;
namespace Calbedex.Plugins.Core.Client.Build.Models.BoxCad
{
    internal class BoxUploadMetaData
    {
        public string Filename { get; set; }

        public Id? MasterID { get; set; }

        public Id? AreaFileID { get; set; }

        public Id? FolderID { get; set; }

        public List<KeyValueRpc_IdString> Properties { get; set; }

        public Id? StatusCodeID { get; set; }

        public string DbePdfFilePath { get; set; }

        public Id? UploadLogID { get; set; }

        public Id? SelectedPackageID { get; set; }
    }
}
