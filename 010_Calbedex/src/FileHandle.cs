/// <summary>
/// The file IPropertyAssigner writes values to; its callers (IPropertyAssigner, LineCollector) use
/// none of its members.
/// </summary>
internal sealed class FileHandle
{
}
