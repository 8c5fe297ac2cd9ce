/*
 * Holds a model's levels, sheets and a zone descriptor list, and answers catalog queries from
 * them. Descriptors come back as the same list instance stored by SetZoneSnapshot, not a copy.
 */
using System.Collections.Generic;
using System.Linq;

internal sealed class ModelContainer : IDescriptorCatalog
{
    private List<IModelDescriptor> zoneSnapshot;

    public List<LevelEntry> Levels { get; set; }

    public List<IModelDescriptor> GetZoneSnapshot()
    {
        return zoneSnapshot;
    }

    public void SetZoneSnapshot(List<IModelDescriptor> value)
    {
        zoneSnapshot = value;
    }

    public List<BoxFileSource> Sheets { get; set; }

    public List<IModelDescriptor> GetDescriptors()
    {
        return GetZoneSnapshot();
    }

    public int GetCountFor(EntityId id)
    {
        // Example: with a level whose Id is 7 and Index 3, an id of 7 gives 3; a null Levels list
        // or no match gives -1.
        return Levels?.FirstOrDefault(level => (long)level.Id == (long)id)?.Index ?? -1;
    }

    public bool HasDirtySheets()
    {
        // Sheets must be set; LINQ Any throws on a null source.
        return Sheets.Any(sheet => sheet.IsDirty());
    }

    public List<IFilterSource> GetFilterSources()
    {
        return Sheets.Cast<IFilterSource>().ToList();
    }
}
