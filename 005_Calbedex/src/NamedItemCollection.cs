/// <summary>
/// ValidatorBase specialised for NamedItem, with no members of its own.
/// </summary>
internal sealed class NamedItemCollection : ValidatorBase<NamedItem>
{
}
