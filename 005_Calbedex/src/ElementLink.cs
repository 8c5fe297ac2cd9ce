/// <summary>
/// Labeled link from a source element to a target element.
/// </summary>
internal sealed class ElementLink
{
    public string Source;
    public string Target;
    public string Label;
}
