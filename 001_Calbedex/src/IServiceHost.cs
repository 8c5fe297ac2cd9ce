/*
 * Disposable hub that connects, subscribes and tracks IPluginHost2 instances by name. It sends
 * typed command lists to an endpoint and runs actions against a client service whose type has a
 * parameterless constructor.
 */
using System;
using System.Collections.Generic;
using Calbedex.Plugins.Core.Shared.Services;

public interface IServiceHost : IDisposable
{
    void Connect(IPluginHost2 host);
    void Disconnect();
    /// <summary>
    /// The generic constraint lets a list of any ServiceCommands subtype be sent without first
    /// converting it.
    /// </summary>
    void SendCommands<CommandType>(IPluginHost2 host, List<CommandType> commands, Uri endpoint) where CommandType : ServiceCommands;
    void Subscribe(IPluginHost2 host);
    IPluginHost2 GetHost(string name);
    IPluginHost2 GetDefaultHost();
    IPluginHost2 GetCurrentHost();
    void Reset();
    /// <summary>
    /// The new() constraint allows an implementation to construct the service type itself before
    /// running the action.
    /// </summary>
    void UseService<ClientServiceType>(IPluginHost2 host, Action<ClientServiceType> action) where ClientServiceType : BaseClientService, new();
    bool IsConnected(IPluginHost2 host);
    void RemoveHost(string name);
    IntPtr GetHandle();
}
