using System.Collections.Generic;
using System.Linq;
using Calbedex.Plugins.Core.Upload.RPC.Models;

/// <summary>
/// The levels the committed level mapping exports, existing Calbedex levels and the new ones to
/// create. Commit keeps them.
/// </summary>
internal sealed class LevelCreationService
{
    private readonly LevelMappingService levelMapping;

    public LevelCreationService(LevelMappingService levelMapping)
    {
        this.levelMapping = levelMapping;
    }

    public List<PluginWeb_LevelCreation> CommittedLevels { get; private set; }

    /// <summary>Empty until the level mapping is committed.</summary>
    public List<PluginWeb_LevelCreation> Initialize()
    {
        return (levelMapping.CommittedMappings ?? new List<PluginWeb_LevelMapping>())
            .Where(m => m.IsChosenForExport)
            .Select(m => new PluginWeb_LevelCreation
            {
                Name = m.SelectedCalbedexLevel?.Name ?? m.NewLevelName,
                Guid = m.Guid,
                Elevation = m.Elevation,
                SourceGuids = m.SourceGuids,
                SourceModelFileName = m.SourceGuids.Select(levelMapping.GetSourceModelFileName).FirstOrDefault() ?? string.Empty,
                IsExisting = m.SelectedCalbedexLevel != null,
                IsEnabled = m.SelectedCalbedexLevel == null,
                IsChosenForExport = true
            }).ToList();
    }

    /// <summary>True for a non-empty list whose levels all have a name, no name twice.</summary>
    public bool CanCommit(List<PluginWeb_LevelCreation> levels)
    {
        return levels != null && levels.Count > 0 && levels.All(l => !string.IsNullOrWhiteSpace(l.Name))
            && levels.Select(l => l.Name.Trim().ToUpperInvariant()).Distinct().Count() == levels.Count;
    }

    public void Commit(List<PluginWeb_LevelCreation> levels) => CommittedLevels = levels;

    public bool RevertLevelCreationToLastUploadedState()
    {
        CommittedLevels = null;
        return true;
    }
}
