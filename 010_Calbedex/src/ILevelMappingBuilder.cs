using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Text;
using Calbedex.Plugins.Core.Client.Shared.Models;
using Calbedex.Plugins.Core.Upload.RPC.Models;

internal interface ILevelMappingBuilder
{
    List<PluginWeb_LevelMapping> BuildLevelMappings(List<AssetEntry> assets, List<DocumentRecord> documents);
    StringBuilder BuildLevelReport(List<PluginWeb_LevelMapping> mappings, List<DocumentRecord> documents, List<KeyValuePair<string, double>> levels);
}
