/// <summary>
/// Pairs a link text with an optional index; because Index is nullable, a missing index is distinct
/// from zero.
/// </summary>
public sealed class ClashLink
{
    public MessageTexts.LinkText Source;
    public int? Index;
}
