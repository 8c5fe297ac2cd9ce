/// <summary>
/// IServiceHost.GetWebViewWindow: the window that shows the plug-in's page, which is the session
/// host's active session.
/// </summary>
public abstract partial class IServiceHost
{
    public WebViewWindow GetWebViewWindow()
    {
        return new WebViewWindow(GetSessionHost());
    }
}

public sealed class WebViewWindow
{
    private readonly ISessionHost host;

    public WebViewWindow(ISessionHost host)
    {
        this.host = host;
    }

    public ISession GetSession()
    {
        return host.GetActiveSession();
    }

    public void Close()
    {
        GetSession()?.Stop();
    }

    /// <summary>Takes the page out of its waiting state after a failed request.</summary>
    public void RemoveDynamicContent()
    {
        host.ExecuteService<Calbedex.Plugins.Core.Shared.Services.BaseClientService>(GetSession(), service => service.UnlockPage());
    }
}
