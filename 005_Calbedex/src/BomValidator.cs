/// <summary>
/// Declares no members of its own, so all of its behavior for BomItem comes from ValidatorBase.
/// </summary>
internal sealed class BomValidator : ValidatorBase<BomItem>
{
}
