using Calbedex.Plugins.Core.Client.Build.Models.BoxCad;

namespace Calbedex.Plugins.Core.Upload.RPC.Models;

/// <summary>
/// Links one uploaded local file to its native guid, sheet number and the dropdown used to pick the
/// matching service file.
/// </summary>
internal class PluginWeb_LocalFileMappingData
{
    private string _localFileName;
    private string _nativeFileGuid;
    /// <summary>
    /// Starts empty rather than null, so a mapping with no sheet number still holds a string.
    /// </summary>
    private string _sheetNumber = string.Empty;
    private BoxPropertyDropdown _calbedexFiles;
    private bool _isModel;

    public PluginWeb_LocalFileMappingData()
    { }

    /// <summary>
    /// Name of file in Azure
    /// </summary>
    public string LocalFileName
    {
        get { return _localFileName; }
        set { _localFileName = value; }
    }

    /// <summary>
    /// Guid of local file
    /// </summary>
    public string NativeFileGuid
    {
        get { return _nativeFileGuid; }
        set { _nativeFileGuid = value; }
    }

    /// <summary>
    /// Sheet number from DWG.
    /// </summary>
    public string SheetNumber
    {
        get { return _sheetNumber; }
        set { _sheetNumber = value; }
    }

    /// <summary>
    /// Dropdown of files from Box CAD.
    /// </summary>
    public BoxPropertyDropdown CalbedexFiles
    {
        get { return _calbedexFiles; }
        set { _calbedexFiles = value; }
    }
    public bool IsModel
    {
        get { return _isModel; }
        set { _isModel = value; }
    }
}
