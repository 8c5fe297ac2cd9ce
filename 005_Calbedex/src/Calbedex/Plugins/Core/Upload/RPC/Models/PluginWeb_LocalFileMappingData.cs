/*
 * Holds one local file's mapping for an upload: the file name, the native document GUID, a sheet
 * number, a dropdown of candidate files and whether the file is a model. Only the sheet number
 * starts as an empty string; the other reference fields start null.
 */
using Calbedex.Plugins.Core.Client.Build.Models.BoxCad;

namespace Calbedex.Plugins.Core.Upload.RPC.Models
{
    class PluginWeb_LocalFileMappingData
    {
        string _localFileName;
        string _nativeDocumentGuid;
        string _sheetNumber = string.Empty;
        /// <summary>
        /// Dropdown whose selection names the file this local file maps to.
        /// </summary>
        BoxPropertyDropdown _calbedexFiles;
        bool _isModel;

        public string LocalFileName { get => _localFileName; set => _localFileName = value; }
        public string NativeFileGuid { get => _nativeDocumentGuid; set => _nativeDocumentGuid = value; }
        public string SheetNumber { get => _sheetNumber; set => _sheetNumber = value; }
        public BoxPropertyDropdown CalbedexFiles { get => _calbedexFiles; set => _calbedexFiles = value; }
        public bool IsModel { get => _isModel; set => _isModel = value; }
    }
}
