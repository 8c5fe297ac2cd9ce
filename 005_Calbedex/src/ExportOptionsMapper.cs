/// <summary>
/// Maps a move target to new ExportOptions3 with a normalized file path and its surroundings flag,
/// using the single overlays flag for gridlines and rooms; null maps to null.
/// </summary>
internal static class ExportOptionsMapper {
    internal static ExportOptions3 ToExportOptions(this MoveTarget target) {
        if (target == null) {
            return null;
        }

        ExportOptions3 options = new ExportOptions3();
        options.File = PathFormatter.Normalize(target.FilePath);
        options.OnlySurroundings = target.GetOnlySurroundings();
        options.EnableGridlines = target.GetEnableOverlays();
        options.EnableRooms = target.GetEnableOverlays();
        return options;
    }
}
