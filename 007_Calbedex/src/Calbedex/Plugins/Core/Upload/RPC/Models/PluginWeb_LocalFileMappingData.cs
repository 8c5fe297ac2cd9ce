/*
 * Holds one mapping row that pairs a local file, identified by name and native GUID, with a
 * dropdown of Calbedex files, along with a model flag and a sheet number. Every member is a plain
 * get/set wrapper over its backing field, with no validation.
 */
using Calbedex.Plugins.Core.Client.Build.Models.BoxCad;

namespace Calbedex.Plugins.Core.Upload.RPC.Models;

internal class PluginWeb_LocalFileMappingData
{
    private string localFileName;

    private string nativeFileGuid;

    private BoxPropertyDropdown calbedexFiles;

    private bool isModel;

    /// <summary>
    /// Unlike the other reference fields, this one starts as a non-null empty string, so
    /// SheetNumber on a fresh instance is never null.
    /// </summary>
    private string sheetNumber = string.Empty;

    public string LocalFileName
    {
        get
        {
            return localFileName;
        }
        set
        {
            localFileName = value;
        }
    }

    public string NativeFileGuid
    {
        get
        {
            return nativeFileGuid;
        }
        set
        {
            nativeFileGuid = value;
        }
    }

    public string SheetNumber
    {
        get
        {
            return sheetNumber;
        }
        set
        {
            sheetNumber = value;
        }
    }

    public BoxPropertyDropdown CalbedexFiles
    {
        get
        {
            return calbedexFiles;
        }
        set
        {
            calbedexFiles = value;
        }
    }

    public bool IsModel
    {
        get
        {
            return isModel;
        }
        set
        {
            isModel = value;
        }
    }
}
