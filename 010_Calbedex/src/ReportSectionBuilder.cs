/// <summary>
/// Keeps two labels and a level, and starts each report row it creates with both labels added as
/// the row's first two values.
/// </summary>
internal sealed class ReportSectionBuilder : UserServiceClientBase
{
    protected int level = 1;

    protected string primaryLabel;

    protected string secondaryLabel;

    public ReportSectionBuilder(string primaryLabel, string secondaryLabel, string caption) : base(caption, false)
    {
        this.primaryLabel = primaryLabel;
        this.secondaryLabel = secondaryLabel;
    }

    protected ImportErrors.SerializationContext CreateReportRow(string name)
    {
        // The row takes the current level field, which starts at 1.
        ImportErrors.SerializationContext row = new ImportErrors.SerializationContext(name, this.level, 1);
        row.AddValue(StringResolver.ResolveString(194212408), this.primaryLabel);
        row.AddValue(StringResolver.ResolveString(194215388), this.secondaryLabel);
        return row;
    }
}
