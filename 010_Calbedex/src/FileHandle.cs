/// <summary>
/// The file IPropertyAssigner writes values to; no file of the first commit defines it. Written for
/// this project from its callers (IPropertyAssigner, LineCollector), which use none of its members.
/// </summary>
internal sealed class FileHandle
{
}
