/// <summary>
/// Builds level mappings by pairing box levels with Calbedex levels. It also renders a text report
/// from those mappings, the levels and a list of name-elevation pairs.
/// </summary>
internal interface IMappingBuilder
{
    System.Collections.Generic.List<Calbedex.Plugins.Core.Upload.RPC.Models.PluginWeb_LevelMapping> BuildMappings(System.Collections.Generic.List<BoxLevel> boxLevels, System.Collections.Generic.List<CalbedexLevel> levels);

    System.Text.StringBuilder BuildMappingReport(System.Collections.Generic.List<Calbedex.Plugins.Core.Upload.RPC.Models.PluginWeb_LevelMapping> mappings, System.Collections.Generic.List<CalbedexLevel> levels, System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<string, double>> elevations);
}
