internal sealed class LabelPart : HashedFileElement
{
    public override string TypeName
    {
        get
        {
            return "Syst_HasoverALD";
        }
    }
}
