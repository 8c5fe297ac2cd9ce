using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Navisworks.Api;
using Calbedex.Plugins.Core.Upload.RPC.Models;

/// <summary>
/// The levels of the open models' grids, each mapped to a Calbedex level or to a new one. Commit
/// keeps the mapping for the level-creation step.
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

    /// <summary>
    /// One entry per level name of the document's grid systems, in metres rounded to millimetres,
    /// with the models whose grid system has it.
    /// </summary>
    public List<PluginWeb_LevelMapping> Initialize()
    {
        double metres = UnitConversion2.ToMetres(document.Units);
        var levels = new List<PluginWeb_LevelMapping>();
        foreach (GridSystem grid in document.Grids.Systems)
        {
            List<string> sources = ModelProperties.SourcesOf(document, grid);
            foreach (GridLevel level in grid.Levels)
            {
                PluginWeb_LevelMapping known = levels.FirstOrDefault(l => l.Name == level.DisplayName);
                if (known != null)
                {
                    known.SourceGuids = known.SourceGuids.Union(sources).ToList();
                    continue;
                }
                levels.Add(new PluginWeb_LevelMapping(new AssetEntry(level.DisplayName, Math.Round(level.Elevation * metres, 3), sources, null, false)));
            }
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
