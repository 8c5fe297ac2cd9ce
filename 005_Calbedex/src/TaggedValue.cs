/// <summary>
/// Pairs a Payload with an optional tag object; ToString prints both through a resource format
/// string.
/// </summary>
internal struct TaggedValue
{
    public Payload Value;
    public object Tag;

    public TaggedValue(Payload value, object tag = null)
    {
        Value = value;
        Tag = tag;
    }

    public override string ToString()
    {
        return string.Format(ResourceStringCache.GetString(-1250947786), Value, Tag);
    }
}
