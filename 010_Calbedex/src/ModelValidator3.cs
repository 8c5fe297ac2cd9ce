/// <summary>
/// Validator for ReportModel that adds nothing to its ValidatorBase base.
/// </summary>
internal sealed class ModelValidator3 : ValidatorBase<ReportModel>
{
}
