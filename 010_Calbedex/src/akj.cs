/// <summary>
/// Written for this project from its caller (FileRecord, which stores it as the record's owner): no member
/// is read anywhere.
/// </summary>
internal sealed class akj
{
}
