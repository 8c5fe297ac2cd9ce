/*
 * Builds level mappings from source levels and selections, then builds a text report from those
 * mappings, the selections and named elevation values.
 */
using System.Collections.Generic;
using System.Text;
using Calbedex.Plugins.Core.Upload.RPC.Models;

internal interface IReportBuilder
{
    List<PluginWeb_LevelMapping> BuildMappings(List<SourceLevel> sourceLevels, List<CalbedexLevelSelection> selections);
    StringBuilder BuildReport(List<PluginWeb_LevelMapping> mappings, List<CalbedexLevelSelection> selections, List<KeyValuePair<string, double>> elevations);
}
