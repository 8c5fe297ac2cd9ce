using System.Collections.Generic;
using System.Linq;
using Autodesk.Navisworks.Api;
using Calbedex.Plugins.Core.Upload.RPC.Models;

/// <summary>
/// The open models as local files, each mapped to a Calbedex file of the committed building or to a
/// new one.
/// </summary>
internal sealed class LocalFileMappingService
{
    private readonly Document document;
    private readonly BuildingService buildings;

    public LocalFileMappingService(Document document, BuildingService buildings)
    {
        this.document = document;
        this.buildings = buildings;
    }

    public List<PluginWeb_LocalFileMappingData> CommittedFiles { get; private set; }

    public List<PluginWeb_LocalFileMappingData> GetLocalFileMappingData()
    {
        return document.Models.Select(m => new PluginWeb_LocalFileMappingData
        {
            LocalFileName = m.FileName,
            NativeFileGuid = m.Guid.ToString(),
            IsModel = true
        }).ToList();
    }

    public string GetBuildingName() => buildings.CommittedBuilding?.Name;

    /// <summary>
    /// True once a building is committed, every entry is an open model and no two entries map to
    /// the same Calbedex file; an entry with no Calbedex file is uploaded as a new one.
    /// </summary>
    public bool CanCommit(List<PluginWeb_LocalFileMappingData> files)
    {
        if (buildings.CommittedBuilding == null || files == null || files.Count == 0) return false;
        if (files.Any(f => ModelProperties.FindModel(document, f.NativeFileGuid) == null)) return false;
        List<string> keys = files.Select(f => f.CalbedexFiles?.SelectedKey).Where(k => !string.IsNullOrEmpty(k)).ToList();
        return keys.Distinct().Count() == keys.Count;
    }

    public void Commit(List<PluginWeb_LocalFileMappingData> files) => CommittedFiles = files;
}
