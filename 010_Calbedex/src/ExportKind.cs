/// <summary>
/// Export types; with no zero member, default(ExportKind) has no name.
/// </summary>
public enum ExportKind {
    RoomExport = 1,
}
