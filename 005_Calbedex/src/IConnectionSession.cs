/*
 * Manages connections for ActiveCommand clients: attaching, connecting, sending typed command
 * lists to an address, disconnecting, and finding a client by name or getting the current or
 * default one. UseService hands a service of the requested type, which must have a parameterless
 * constructor, to a callback. The session is disposable, so its owner must dispose it.
 */
using System;
using System.Collections.Generic;
using Calbedex.Plugins.Core.Shared.Services;

public interface IConnectionSession : IDisposable
{
    void Attach(ActiveCommand command);

    void Connect();

    void SendCommands<CommandType>(ActiveCommand command, List<CommandType> commands, Uri address) where CommandType : CommandProviderBase;

    void Disconnect(ActiveCommand command);

    ActiveCommand FindClient(string name);

    ActiveCommand GetCurrentClient();

    ActiveCommand GetDefaultClient();

    void Reset();

    void UseService<ClientServiceType>(ActiveCommand command, Action<ClientServiceType> action) where ClientServiceType : BaseClientService, new();

    bool IsAttached(ActiveCommand command);

    void SetActiveSession(string name);

    IntPtr GetHandle();
}
