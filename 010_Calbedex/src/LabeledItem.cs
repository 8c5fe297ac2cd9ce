/// <summary>
/// A LinkedFile built from a file path, whose element name and full element name are fixed resolved
/// strings.
/// </summary>
internal sealed class LabeledItem : LinkedFile
{
    public LabeledItem(string filePath) : base(filePath)
    {
    }

    public override string GetElementName()
    {
        return StringResolver.ResolveString(194165602);
    }

    public override string GetFullElementName()
    {
        return StringResolver.ResolveString(194165508);
    }
}
