/*
 * Holds one local file's mapping for an upload as plain get/set pairs with no validation: its file
 * name, a native file identifier, a sheet number, a dropdown of candidate files and a model flag.
 */
using Calbedex.Plugins.Core.Client.Build.Models.BoxCad;

namespace Calbedex.Plugins.Core.Upload.RPC.Models
{
    class PluginWeb_LocalFileMappingData
    {
        private string localFileName;
        private string nativeFileGuid;
        /// <summary>
        /// SheetNumber starts as an empty string rather than null, unlike the other reference
        /// fields, which stay null until set.
        /// </summary>
        private string sheetNumber = string.Empty;
        private BoxPropertyDropdown calbedexFiles;
        private bool isModel;

        public PluginWeb_LocalFileMappingData()
        {
        }

        public string LocalFileName { get => localFileName; set => localFileName = value; }
        public string NativeFileGuid { get => nativeFileGuid; set => nativeFileGuid = value; }
        public string SheetNumber { get => sheetNumber; set => sheetNumber = value; }
        public BoxPropertyDropdown CalbedexFiles { get => calbedexFiles; set => calbedexFiles = value; }
        public bool IsModel { get => isModel; set => isModel = value; }
    }
}
