using System.Collections.Generic;

/// <summary>
/// What ValidationResultMapper copies into the result from an ImportReport: the building model id,
/// the errors and the warnings.
/// </summary>
public sealed partial class ValidationResult3
{
    private long buildingModelId;
    private List<string> errors;
    private List<string> warnings;

    public void SetBuildingModelId(long value) => buildingModelId = value;

    public void SetErrors(List<string> value) => errors = value;

    public void SetWarnings(List<string> value) => warnings = value;
}
