/// <summary>
/// Extension method that copies an ImportReport's building model id, errors and warnings into a new
/// ValidationResult3; a null report yields null.
/// </summary>
internal static class ValidationResultMapper
{
    internal static ValidationResult3 ToResult(this ImportReport result)
    {
        if (result == null)
            return null;
        var model = new ValidationResult3();
        model.SetBuildingModelId(result.BuildingModelId);
        model.SetErrors(result.Errors);
        model.SetWarnings(result.Warnings);
        return model;
    }
}
