using System.Collections.Generic;
using Calbedex.Plugins.Core.RPC;

namespace Calbedex.Plugins.Core.RPC
{
    /// <summary>
    /// Holds the specific data needed for uploading files. Is passed 
    /// back and forth between the request and response of the GetBoxCADDetailsRPCAsync.
    /// </summary>
    public class CAD_BoxUploadData
    {
        /// <summary>
        /// The columns that are selectable for the user
        /// </summary>
        public List<BoxCADColumn> Columns { get; set; }

        /// <summary>
        /// The required properties and status code for the uploaded files
        /// </summary>
        public List<CAD_BoxProperty> Properties { get; set; }

        /// <summary>
        /// Holds the details of a file that already exist in Calbedex Box.
        /// </summary>
        public List<CAD_BoxFile> ExistingFiles { get; set; }
    }
}
