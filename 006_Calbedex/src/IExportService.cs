/*
 * Exports a list of files with the given upload export settings; CustomWindow takes a title and
 * file list and returns a bool.
 */
using System.Collections.Generic;
using Calbedex.Plugins.Core.Upload.RPC.Models;

internal interface IExportService
{
    void ExportFiles(List<string> files, PluginWeb_UploadExportSettings settings);
    bool CustomWindow(string title, List<string> files);
}
