/// <summary>
/// A HashedFileElement for a source file whose ElementName is a fixed string.
/// </summary>
internal sealed class LabelPart : HashedFileElement
{
    public LabelPart(string inSourceFile) : base(inSourceFile)
    {
    }

    public override string ElementName
    {
        get
        {
            return "Syst_HasoverALD";
        }
    }
}
