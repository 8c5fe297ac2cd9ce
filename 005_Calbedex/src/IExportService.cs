/*
 * Exports listed files with given settings; CustomWindow shows a titled list and returns a bool.
 */
using System.Collections.Generic;
using Calbedex.Plugins.Core.Upload.RPC.Models;

internal interface IExportService
{
    void ExportFiles(List<string> files, PluginWeb_UploadExportSettings settings);

    bool CustomWindow(string title, List<string> items);
}
