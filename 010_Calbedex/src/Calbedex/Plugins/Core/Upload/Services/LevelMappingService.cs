using System.Collections.Generic;
using System.Linq;
using Autodesk.Navisworks.Api;
using Calbedex.Plugins.Core.Upload.RPC.Models;

/// <summary>
/// Written for this project from its caller (LevelMappingServiceCommands): the levels of the open
/// models' grids, each with the models whose items stand on it (property Element.Level), mapped to a
/// Calbedex level or to a new one. Commit keeps the mapping for the level-creation step.
/// </summary>
internal sealed class LevelMappingService
{
    private readonly Document document;
    private readonly BuildingService buildings;

    public LevelMappingService(Document document, BuildingService buildings)
    {
        this.document = document;
        this.buildings = buildings;
    }

    /// <summary>The mapping committed last; null until then and after a revert.</summary>
    public List<PluginWeb_LevelMapping> CommittedMappings { get; private set; }

    public List<PluginWeb_LevelMapping> Initialize()
    {
        var levels = new List<PluginWeb_LevelMapping>();
        foreach (GridLevel level in document.Grids.Systems.SelectMany(s => s.Levels))
        {
            if (levels.Any(l => l.Name == level.DisplayName)) continue;
            List<string> sources = document.Models
                .Where(m => ModelProperties.Items(m).Any(i => ModelProperties.Value(i, "Element.Level") == level.DisplayName))
                .Select(m => m.Guid.ToString()).ToList();
            levels.Add(new PluginWeb_LevelMapping(new AssetEntry(level.DisplayName, level.Elevation, sources, null, false)));
        }
        return levels;
    }

    /// <summary>
    /// True once a building is committed and every level chosen for export (at least one) has a
    /// Calbedex level or a new level name.
    /// </summary>
    public bool CanCommit(List<PluginWeb_LevelMapping> mappings)
    {
        if (buildings.CommittedBuilding == null || mappings == null) return false;
        List<PluginWeb_LevelMapping> chosen = mappings.Where(m => m.IsChosenForExport).ToList();
        return chosen.Count > 0 && chosen.All(m => m.SelectedCalbedexLevel != null || !string.IsNullOrWhiteSpace(m.NewLevelName));
    }

    public void Commit(List<PluginWeb_LevelMapping> mappings) => CommittedMappings = mappings;

    /// <summary>Drops the committed mapping; nothing was uploaded from this session yet.</summary>
    public bool RevertLevelMappingToLastUploadedState()
    {
        CommittedMappings = null;
        return true;
    }

    public string GetSourceModelFileName(string guid) => ModelProperties.FindModel(document, guid)?.FileName;
}
