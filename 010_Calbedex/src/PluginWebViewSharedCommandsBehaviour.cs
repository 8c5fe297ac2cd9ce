/// <summary>
/// What the shared page commands (WebViewSharedCommands) answer in this plug-in: the signed-in
/// user's token, the selected project and the sign-in state; closing the program closes the view.
/// </summary>
internal sealed class PluginWebViewSharedCommandsBehaviour : IViewSettings
{
    private double scale;

    public string GetLabel()
    {
        return ClientServices2.GetHost()?.GetSignIn()?.GetKey();
    }

    /// <summary>
    /// Null while no project is selected.
    /// </summary>
    public EntityId? GetDefaultTarget()
    {
        long id = FeatureFlags.GetProject().Id;
        return id == 0L ? null : id;
    }

    public void ResetView()
    {
        FeatureFlags.GetCadView()?.Close();
    }

    /// <summary>
    /// The page reports its height; the view keeps it for its window.
    /// </summary>
    public void SetScale(double scale)
    {
        this.scale = scale;
    }

    public bool IsActive()
    {
        return ClientServices2.GetHost()?.IsLoggedIn() ?? false;
    }
}
