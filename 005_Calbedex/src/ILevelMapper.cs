/*
 * Maps source boxes onto levels; BuildLevelReport renders mappings, levels and named elevations
 * into a StringBuilder.
 */
using System.Collections.Generic;
using System.Text;
using Calbedex.Plugins.Core.Upload.RPC.Models;

internal interface ILevelMapper
{
    List<PluginWeb_LevelMapping> MapLevels(List<BoxLevelSource> sources, List<CalbedexLevel> levels);

    StringBuilder BuildLevelReport(List<PluginWeb_LevelMapping> mappings, List<CalbedexLevel> levels, List<KeyValuePair<string, double>> elevations);
}
