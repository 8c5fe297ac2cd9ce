/// <summary>
/// Maps an API view level onto a new CalbedexLevel, copying its fields and converting the user
/// type; null input gives null.
/// </summary>
internal static class ViewLevelExtensions
{
    public static CalbedexLevel ToLevelModel(this ApiContracts.ViewLevel viewLevel)
    {
        if (viewLevel is null) return null;

        var result = new CalbedexLevel();
        result.Name = viewLevel.Name;
        result.SetExternalId(viewLevel.ExternalID);
        result.SetElevation(viewLevel.Elevation);
        result.SetDefaultDrawingName(viewLevel.DefaultDrawingName);
        result.SetDefaultDrawingExternalId(viewLevel.DefaultDrawingExternalID);
        result.SetUserType(UserTypeConversion.ToEnum(viewLevel.UserType));

        return result;
    }
}
