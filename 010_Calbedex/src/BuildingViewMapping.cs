/// <summary>
/// Maps a building view element to a ModelRecord2, copying building id, base id as parent, name,
/// cache path as code, and tag. Null input returns null.
/// </summary>
internal static class BuildingViewMapping
{
    public static ModelRecord2 ToViewModel(
        this ProgramElement.ViewBuilding buildingView
    )
    {
        ProgramElement.ViewBuilding buildingViewForModel = buildingView;
        if (buildingViewForModel == null)
            return null;
        ModelRecord2 record = new ModelRecord2();
        record.SetId(buildingViewForModel.BuildingID);
        record.SetParentId(buildingViewForModel.BaseID);
        record.Name = buildingView.Name;
        record.SetCode(buildingView.CachePath);
        record.SetTag(buildingView.Tag);
        return record;
    }
}
