/// <summary>
/// Extension that turns a ChartLabel into a ProgramElement.LevelInfo, copying its caption, name,
/// weight, enabled state, tag and owner (through Converters.ujh); a null label gives null.
/// </summary>
static class LevelInfoMapper
{
    public static ProgramElement.LevelInfo ToLevelInfo(this ChartLabel level)
    {
        if (level == null)
            return null;
        
        return new ProgramElement.LevelInfo()
        {
            ExternalID = level.GetCaption(),
            Name = level.Name,
            Elevation = level.GetWeight(),
            Has3D = level.IsEnabled(),
            DefaultDrawingExternalID = level.GetTag(),
            UserType = Converters.ujh(level.GetOwner())
        };
    }
}
