/// <summary>
/// Checks that the plugin and its view are ready before continuing.
/// </summary>
internal sealed class ConnectionValidator
{
    private readonly PointCloudPluginBase plugin;

    /// <summary>
    /// The plugin may be null; CanValidate reports that case as a failure instead of this
    /// constructor throwing.
    /// </summary>
    public ConnectionValidator(PointCloudPluginBase plugin)
    {
        this.plugin = plugin;
    }

    /// <summary>
    /// Validates the plugin state and continues when it is ready, otherwise logs the reason.
    /// </summary>
    public void Validate()
    {
        string reason;
        // On failure only a debug log is written and the continuation call is skipped, so callers
        // see no exception.
        if (!this.CanValidate(out reason))
        {
            Logger.LogDebug(StringResolver.ResolveString(194135656) + reason + StringResolver.ResolveString(194123022), null);
            return;
        }

        Logger.LogInfo(StringResolver.ResolveString(194135559), null);
        this.plugin.__nce44f760c1d6b407905816e8();
    }

    private bool CanValidate(out string reason)
    {
        if (this.plugin == null)
        {
            reason = StringResolver.ResolveString(194134487);
            return false;
        }

        ICadView view = this.plugin.__n22a31d002862db96559433b6();
        // A null view counts as not ready, and the view's own readiness check is not called on
        // null.
        bool isReady = view != null && view.__n6caef2ed6fb5d341fe70841c();
        if (!isReady)
        {
            reason = StringResolver.ResolveString(194134467);
            return false;
        }

        // Success always sets an empty reason, so the out parameter is assigned on every path.
        reason = string.Empty;
        return true;
    }
}
