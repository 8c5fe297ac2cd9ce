/*
 * Groups column definitions, property definitions and the existing file entries into one payload.
 */
using System.Collections.Generic;

namespace Calbedex.Plugins.Core.RPC
{
    public class CAD_BoxUploadData
    {
        public List<BoxCADColumn> Columns { get; set; }
        public List<CAD_BoxProperty> Properties { get; set; }
        public List<CAD_BoxFile> ExistingFiles { get; set; }
    }
}
