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

    public void des(long value) => buildingModelId = value;

    public void deu(List<string> value) => errors = value;

    public void dew(List<string> value) => warnings = value;
}
