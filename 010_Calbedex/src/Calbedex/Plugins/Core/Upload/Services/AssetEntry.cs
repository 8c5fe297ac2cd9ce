using System.Collections.Generic;

/// <summary>
/// One level of the open models, with the models that use it and the Calbedex level it was last
/// mapped to.
/// </summary>
internal sealed class AssetEntry
{
    private readonly double elevation;
    private readonly bool notForExport;

    public AssetEntry(string name, double elevation, List<string> sourceGuids, DocumentRecord selectedCalbedexLevel, bool notForExport)
    {
        Name = name;
        Guid = name;
        this.elevation = elevation;
        SourceGuids = sourceGuids;
        SelectedCalbedexLevel = selectedCalbedexLevel;
        this.notForExport = notForExport;
    }

    public string Name { get; }
    public string Guid { get; }
    public List<string> SourceGuids { get; }
    public DocumentRecord SelectedCalbedexLevel { get; }

    public double GetElevation() => elevation;

    public bool IsMapped() => SelectedCalbedexLevel != null;

    public bool IsNotForExport() => notForExport;
}
