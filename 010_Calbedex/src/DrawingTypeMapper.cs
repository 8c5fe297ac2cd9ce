/// <summary>
/// Extension method that maps each of the ten listed Project values to the DrawingTypeEnum member
/// of the same name, with one case per value. Any other Project value, including an integer cast to
/// Project, reaches the default case and throws UnsupportedEnumValueException carrying that value.
/// A Project member with no case here therefore fails at the first conversion rather than mapping
/// silently.
/// </summary>
internal static class DrawingTypeMapper
{
    public static ProgramElement.DrawingTypeEnum ToDrawingType(this Project project)
    {
        switch (project)
        {
            case Project.Drawing:
                return ProgramElement.DrawingTypeEnum.Drawing;
            case Project.FloorPlan:
                return ProgramElement.DrawingTypeEnum.FloorPlan;
            case Project.CeilingPlan:
                return ProgramElement.DrawingTypeEnum.CeilingPlan;
            case Project.EngineeringPlan:
                return ProgramElement.DrawingTypeEnum.EngineeringPlan;
            case Project.AreaPlan:
                return ProgramElement.DrawingTypeEnum.AreaPlan;
            case Project.Elevation:
                return ProgramElement.DrawingTypeEnum.Elevation;
            case Project.Section:
                return ProgramElement.DrawingTypeEnum.Section;
            case Project.Detail:
                return ProgramElement.DrawingTypeEnum.Detail;
            case Project.Sheet:
                return ProgramElement.DrawingTypeEnum.Sheet;
            case Project.Document:
                return ProgramElement.DrawingTypeEnum.Document;
            default:
                throw new UnsupportedEnumValueException(project);
        }
    }
}
