/// <summary>
/// A validator over CachedPage that adds no members to its base.
/// </summary>
internal sealed class ModelValidator2 : ValidatorBase<CachedPage>
{
}
