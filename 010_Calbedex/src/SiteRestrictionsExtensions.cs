/// <summary>
/// Copies site restriction counts and flags into a new ExportHandle, with one setter call per
/// value.
/// </summary>
internal static class SiteRestrictionsExtensions
{
    public static ExportHandle ToLimits(this ProgramElement.SiteRestrictions restrictions)
    {
        // A null input gives null rather than an empty handle.
        if (restrictions == null)
        {
            return null;
        }
        ExportHandle limits = new ExportHandle();
        limits.ezk(restrictions.MaxBuildingPolygons);
        limits.ezm(restrictions.UsedBuildingPolygons);
        limits.ezo(restrictions.MaxDrawings);
        limits.ezq(restrictions.UsedDrawings);
        limits.ezs(restrictions.HasElements);
        limits.ezu(restrictions.Surroundings);
        limits.ezw(restrictions.Rooms);
        limits.ezy(restrictions.Gridlines);
        limits.faa(restrictions.LevelsAllowed);
        return limits;
    }
}
