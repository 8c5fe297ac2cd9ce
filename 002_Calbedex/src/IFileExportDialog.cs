/*
 * Dialog contract to export files with upload export settings, or to show a custom titled window
 * for files.
 */
using System.Collections.Generic;
using Calbedex.Plugins.Core.Upload.RPC.Models;

internal interface IFileExportDialog
{
    void ExportFiles(List<string> files, PluginWeb_UploadExportSettings settings);
    bool CustomWindow(string title, List<string> files);
}
