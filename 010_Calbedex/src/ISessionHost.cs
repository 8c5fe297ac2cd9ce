using System;
using System.Collections.Generic;

public interface ISessionHost : IDisposable
{
    void Attach(ISession session);
    void Detach();
    /// <summary>
    /// The endpoint is the address the registered commands are bound to for this session.
    /// </summary>
    void RegisterCommands<CommandType>(ISession session, List<CommandType> commands, Uri endpoint) where CommandType : CommandRegistryBase;
    void Remove(ISession session);
    ISession GetSession(string id);
    ISession GetActiveSession();
    ISession CreateSession();
    void Clear();
    /// <summary>
    /// The new() constraint lets the host create the client service itself before passing it to the
    /// action.
    /// </summary>
    void ExecuteService<ClientServiceType>(ISession session, Action<ClientServiceType> action) where ClientServiceType : Calbedex.Plugins.Core.Shared.Services.BaseClientService, new();
    bool IsActive(ISession session);
    void SetName(string name);
    IntPtr GetHandle();
}
