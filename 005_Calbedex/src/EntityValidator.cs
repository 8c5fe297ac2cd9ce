/// <summary>
/// Declares a ValidationModel validator that adds nothing to ValidatorBase.
/// </summary>
internal sealed class EntityValidator : ValidatorBase<ValidationModel> {
}
