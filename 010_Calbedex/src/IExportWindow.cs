/*
 * Exports named files with settings, or opens a per-file layer window that returns a bool.
 */
using System.Collections.Generic;
using Calbedex.Plugins.Core.Upload.RPC.Models;

internal interface IExportWindow {
    void ExportFiles(List<string> fileNames, PluginWeb_UploadExportSettings settings);
    bool CustomWindow(string fileName, List<string> layerNames);
}
