/// <summary>
/// Export types; only RoomExport exists, numbered 1, so the default value names none.
/// </summary>
public enum ExportKind
{
    RoomExport = 1
}
