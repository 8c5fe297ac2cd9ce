/// <summary>
/// How a plugin version stands against the licensed versions of the host program.
/// </summary>
internal enum VersionState
{
    NoLicenseData,
    NotLicensed,
    Licensed,
    Outdated,
    Expired
}

internal sealed class VersionCheckResult
{
    private readonly VersionState state;

    public VersionCheckResult(VersionState state)
    {
        this.state = state;
    }

    public VersionState GetState()
    {
        return state;
    }

    /// <summary>
    /// Licensed and outdated versions may run, as PluginVersionCheck.CheckVersion returns.
    /// </summary>
    public bool IsValid()
    {
        return state == VersionState.Licensed || state == VersionState.Outdated;
    }
}
