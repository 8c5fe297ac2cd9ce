/// <summary>
///     The validator for ValidatedModel.
/// </summary>
internal sealed class ModelValidator : ValidatorBase<ValidatedModel>
{
}
