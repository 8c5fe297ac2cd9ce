using System;
using System.Collections.Generic;
using System.IO;

public interface IWebViewSession : IDisposable
{
    void AddCloseHandler(EventHandler handler);
    void RemoveCloseHandler(EventHandler handler);
    string GetSessionId();
    void Open(WebViewHost host, string url, ErrorReporter reporter);
    /// <summary>
    /// Runs action against a new ClientServiceType instance, which is why the type needs a public
    /// parameterless constructor.
    /// </summary>
    void WithService<ClientServiceType>(Action<ClientServiceType> action) where ClientServiceType : Calbedex.Plugins.Core.Shared.Services.BaseClientService, new();
    void Start();
    void RegisterCommands<ServiceCommandsType>(ServiceCommandsType commands) where ServiceCommandsType : CacheKeyType;
    void NavigateTo(Uri uri);
    void Reload();
    bool IsConnected();
    /// <summary>
    /// The window handle is a raw IntPtr; callers must keep it valid for as long as it is stored.
    /// </summary>
    IntPtr GetWindowHandle();
    void SetWindowHandle(IntPtr handle);
}
