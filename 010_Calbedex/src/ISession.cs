using System;

public interface ISession : IDisposable
{
    void AddClosed(EventHandler handler);
    void RemoveClosed(EventHandler handler);
    string GetId();
    /// <summary>
    /// The callbacks struct carries the error handler, an optional confirmation and a link used by
    /// the opened document.
    /// </summary>
    void OpenDocument(SourceKind kind, string path, CallbackBundle callbacks);
    void ExecuteService<ClientServiceType>(Action<ClientServiceType> action) where ClientServiceType : Calbedex.Plugins.Core.Shared.Services.BaseClientService, new();
    void Refresh();
    void RunCommand<ServiceCommandsType>(ServiceCommandsType command) where ServiceCommandsType : CommandRegistryBase;
    void SetEndpoint(Uri endpoint);
    void Stop();
    bool IsActive();
    IntPtr GetHandle();
    void SetHandle(IntPtr handle);
}
