/// <summary>
/// Carries a single on-off switch, UseNewFlow, which is false until set.
/// </summary>
internal sealed class FlowSettings : ModelBase
{
    private bool useNewFlow;

    public bool UseNewFlow
    {
        get { return useNewFlow; }
        set { useNewFlow = value; }
    }
}
