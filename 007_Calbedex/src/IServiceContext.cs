/// <summary>
/// Disposable service context exposing the session, view, logger, token and window handle. It has
/// initialize and shutdown, busy and selection checks, and loads commands into a list passed by
/// ref.
/// </summary>
internal interface IServiceContext : System.IDisposable
{
    IClientSession GetSession();

    bool IsConnected();

    IPluginView GetView();

    Logger2 GetLogger();

    void Initialize();

    void Shutdown();

    bool IsBusy();

    bool CanSelect(SelectionCriteria criteria);

    string GetToken();

    void LoadCommands(ref System.Collections.Generic.List<CacheKeyType> commands);

    nint GetWindowHandle();
}
