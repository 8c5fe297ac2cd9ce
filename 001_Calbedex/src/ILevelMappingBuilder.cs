/*
 * Builds PluginWeb_LevelMapping entries from source and Calbedex levels, and writes report text
 * from those mappings, the target levels and named elevations.
 */
using System.Collections.Generic;
using System.Text;
using Calbedex.Plugins.Core.Upload.RPC.Models;

internal interface ILevelMappingBuilder
{
    List<PluginWeb_LevelMapping> BuildMappings(List<SourceLevel> sourceLevels, List<CalbedexLevel> targetLevels);
    /// <summary>
    /// Returning a StringBuilder lets callers add more text before turning it into a string.
    /// </summary>
    StringBuilder BuildReportText(List<PluginWeb_LevelMapping> mappings, List<CalbedexLevel> targetLevels, List<KeyValuePair<string, double>> elevations);
}
