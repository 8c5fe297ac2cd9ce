/*
 * Disposable host for a service window. Initialize takes a source, a name and a LogTarget.
 * UseClientService configures a client service type built with new(), and RegisterCommands adds a
 * CommandsBase. Start, Navigate, Show and the window handle accessors drive the window, and
 * add_Closed and remove_Closed are the raw accessor pair of a Closed event.
 */
using System;
using Calbedex.Plugins.Core.Shared.Services;

public interface IServiceHost : IDisposable
{
    void add_Closed(EventHandler handler);
    void remove_Closed(EventHandler handler);
    string GetHostName();
    void Initialize(aco source, string name, LogTarget logTarget);
    void UseClientService<ClientServiceType>(Action<ClientServiceType> configure) where ClientServiceType : BaseClientService, new();
    void Start();
    void RegisterCommands<ServiceCommandsType>(ServiceCommandsType commands) where ServiceCommandsType : CommandsBase;
    void Navigate(Uri address);
    void Show();
    bool IsVisible();
    IntPtr GetWindowHandle();
    void SetWindowHandle(IntPtr handle);
}
