/// <summary>
/// The row descriptor IRecordBinder.FillRow takes; no file of the first commit defines it. Written for
/// this project from that caller, which uses none of its members.
/// </summary>
internal sealed class RowDescriptor
{
}
