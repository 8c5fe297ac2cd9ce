/// <summary>
/// The owner FileRecord stores for a record; no member is read anywhere.
/// </summary>
internal sealed class FileOwner
{
}
