/// <summary>
/// The list value of a metadata value (007 MetadataValue.ListValue, which shows Value as text). Written
/// for this project from that caller.
/// </summary>
internal sealed class ValueList
{
    public object Value { get; set; }
}
