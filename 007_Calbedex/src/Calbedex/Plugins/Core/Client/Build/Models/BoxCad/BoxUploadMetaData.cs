/*
 * Internal data holder for an upload, carrying a file name, a PDF file path, key-value properties
 * and several EntityId references that are all nullable and stay null when unset.
 */
using System.Collections.Generic;
using Calbedex.Plugins.Core.Client.Shared.Models;

namespace Calbedex.Plugins.Core.Client.Build.Models.BoxCad
{
    internal class BoxUploadMetaData
    {
        public string Filename { get; set; }
        public EntityId? MasterID { get; set; }
        public EntityId? AreaFileID { get; set; }
        public EntityId? FolderID { get; set; }
        public List<KeyValueRpc_IdString> Properties { get; set; }
        public EntityId? StatusCodeID { get; set; }
        public string DbePdfFilePath { get; set; }
        public EntityId? UploadLogID { get; set; }
        public EntityId? SelectedPackageID { get; set; }
    }
}
