/// <summary>
/// Shared label and blank text that CreateDefaultSetting combines into a new ReportSectionBuilder
/// on each call.
/// </summary>
internal sealed class Defaults
{
    public static string DefaultLabel = StringResolver.ResolveString(194212950);
    public static string Blank = string.Empty;

    public static ReportSectionBuilder CreateDefaultSetting() => new ReportSectionBuilder(Defaults.Blank, (object) null, Defaults.DefaultLabel);
}
