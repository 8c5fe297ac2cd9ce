using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using System.Xml.Linq;

internal interface IExportHandler
{
    void ExportFiles(List<string> files, Calbedex.Plugins.Core.Upload.RPC.Models.PluginWeb_UploadExportSettings settings);
    bool CustomWindow(string title, List<string> files);
}
