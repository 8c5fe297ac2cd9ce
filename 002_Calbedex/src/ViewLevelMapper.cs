/// <summary>
/// Turns a view level into a CalbedexLevelSelection, with null giving null; the name is set
/// directly, while the IDs, elevation, default drawing name and user type go through setters.
/// </summary>
internal static class ViewLevelMapper
{
    public static CalbedexLevelSelection ToModel(this LevelData.ViewLevel viewLevel)
    {
        if (viewLevel == null)
            return null;

        var dto = new CalbedexLevelSelection()
        {
            Name = viewLevel.Name
        };

        dto.SetExternalId(viewLevel.ExternalID);
        dto.SetElevation(viewLevel.Elevation);
        dto.SetDefaultDrawingName(viewLevel.DefaultDrawingName);
        dto.SetDefaultDrawingExternalId(viewLevel.DefaultDrawingExternalID);
        dto.SetUserType(UserTypeMapper.ToUserType(viewLevel.UserType));

        return dto;
    }
}
