public enum ExportKind : int
{
  /// <summary>
  /// Numbering starts at 1, so default(ExportKind), 0, names no member.
  /// </summary>
  RoomExport = 1,
}
