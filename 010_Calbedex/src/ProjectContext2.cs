/// <summary>
/// A RequestBase over FlowSettings that adds a settable project ID.
/// </summary>
internal sealed class ProjectContext2 : RequestBase<FlowSettings>
{
    public long ProjectID { get; set; }
}
