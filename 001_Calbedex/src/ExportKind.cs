/// <summary>
/// Export kinds with one member, RoomExport, numbered from 1, so a default value of 0 matches no
/// named kind.
/// </summary>
public enum ExportKind
{
    RoomExport = 1,
}
