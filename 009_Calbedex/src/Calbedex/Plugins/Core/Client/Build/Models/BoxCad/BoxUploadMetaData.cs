/*
 * Carries the details of one file upload: file name, optional ids for master, area file, folder,
 * status code, upload log and selected package, a list of id–string properties, and a PDF file
 * path. With no access modifier the class is internal, so only its own assembly can use it.
 */
using System.Collections.Generic;
using Calbedex.Plugins.Core.Client.Shared.Models;

namespace Calbedex.Plugins.Core.Client.Build.Models.BoxCad {
     class BoxUploadMetaData {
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
