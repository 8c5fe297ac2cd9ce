/// <summary>
/// No member has the value 0, so default(ExportType) is not a named value. Compare against
/// RoomExport explicitly rather than relying on the default.
/// </summary>
public enum ExportType {
    RoomExport = 1,
}
