/// <summary>
/// The row descriptor IRecordBinder.FillRow takes; the caller uses none of its members.
/// </summary>
internal sealed class RowDescriptor
{
}
