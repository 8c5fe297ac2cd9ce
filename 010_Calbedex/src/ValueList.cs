/// <summary>
/// The list value of a metadata value (007 MetadataValue.ListValue, which shows Value as text).
/// </summary>
internal sealed class ValueList
{
    public object Value { get; set; }
}
