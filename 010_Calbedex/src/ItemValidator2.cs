/// <summary>
/// Validator for Item that adds no rules beyond those of its base class.
/// </summary>
internal sealed class ItemValidator2 : ValidatorBase<Item>
{
}
