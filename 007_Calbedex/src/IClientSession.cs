/// <summary>
/// Disposable client session built around web view sessions. It connects and disconnects, registers
/// sessions, sends typed command lists to an address, and opens, fetches or creates projects. It
/// runs a client service against a session, checks authorization, sets the language and exposes the
/// native window handle. The new() constraint on UseService lets an implementation construct the
/// service itself.
/// </summary>
public interface IClientSession : System.IDisposable
{
    void Connect(IWebViewSession session);

    void Disconnect();

    void SendCommands<CommandType>(IWebViewSession session, System.Collections.Generic.List<CommandType> commands, System.Uri address) where CommandType : CacheKeyType;

    void Register(IWebViewSession session);

    IWebViewSession OpenProject(string projectId);

    IWebViewSession GetCurrentProject();

    IWebViewSession CreateProject();

    void Refresh();

    void UseService<ClientServiceType>(IWebViewSession session, System.Action<ClientServiceType> action) where ClientServiceType : Calbedex.Plugins.Core.Shared.Services.BaseClientService, new();

    bool IsAuthorized(IWebViewSession session);

    void SetLanguage(string language);

    nint GetWindowHandle();
}
