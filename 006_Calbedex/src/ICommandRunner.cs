/*
 * Disposable manager of browser hosts and the command modules bound to them: it registers and
 * unregisters hosts, finds them by name or as main or active host, closes them all, navigates,
 * runs client services on a host and gives an owner window handle.
 */
using System;
using System.Collections.Generic;
using Calbedex.Plugins.Core.Shared.Services;

public interface ICommandRunner : IDisposable
{
    void Register(BrowserHost host);
    void Initialize();
    /// <summary>
    /// The constraint limits the command list to CommandModule subclasses, and the list is supplied
    /// together with its host and a base address.
    /// </summary>
    void RegisterCommands<CommandType>(BrowserHost host, List<CommandType> commands, Uri baseUri) where CommandType : CommandModule;
    void Unregister(BrowserHost host);
    BrowserHost GetHost(string name);
    BrowserHost GetMainHost();
    BrowserHost GetActiveHost();
    void CloseAll();
    /// <summary>
    /// The new() constraint lets an implementation create the service itself before passing it to
    /// action.
    /// </summary>
    void RunService<ClientServiceType>(BrowserHost host, Action<ClientServiceType> action) where ClientServiceType : BaseClientService, new();
    bool IsRegistered(BrowserHost host);
    void Navigate(string address);
    IntPtr GetOwnerHandle();
}
