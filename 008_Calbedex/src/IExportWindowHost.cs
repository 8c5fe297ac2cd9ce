/*
 * Declares an export host that exports files by id and opens custom windows.
 */
using Calbedex.Plugins.Core.Upload.RPC.Models;
using System.Collections.Generic;

internal interface IExportWindowHost
{
    void ExportFiles(List<string> ids, PluginWeb_UploadExportSettings settings);
    bool CustomWindow(string guid, List<string> selectedFileIds);
}
