/*
 * Holds one local file's mapping for the plugin web layer: name, GUID string, sheet number (empty
 * by default), a dropdown and a model flag.
 */
using Calbedex.Plugins.Core.Client.Build.Models.BoxCad;

namespace Calbedex.Plugins.Core.Upload.RPC.Models
{
    internal class PluginWeb_LocalFileMappingData
    {
        public string LocalFileName { get; set; }
        public string NativeFileGuid { get; set; }
        public string SheetNumber { get; set; } = string.Empty;
        public BoxPropertyDropdown CalbedexFiles { get; set; }
        public bool IsModel { get; set; }
    }
}
