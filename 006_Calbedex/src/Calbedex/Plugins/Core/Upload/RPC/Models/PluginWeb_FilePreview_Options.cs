/*
 * Internal options for a file preview, holding only the ExportRooms setting as a
 * KeyValueStringBool.
 */
using Calbedex.Plugins.Core.Shared.Models;
using Newtonsoft.Json;

namespace Calbedex.Plugins.Core.Upload.RPC.Models
{
    internal class PluginWeb_FilePreview_Options
    {
        /// <summary>
        /// Export Rooms setting
        /// </summary>
        public KeyValueStringBool ExportRooms;
    }
}
