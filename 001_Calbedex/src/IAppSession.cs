/*
 * Disposable session contract that starts and stops, reports whether it is busy, and exposes its
 * command host, plugin host, viewer, token and window handle.
 */
using System;
using System.Collections.Generic;

internal interface IAppSession : IDisposable
{
    IServiceHost GetCommands();
    bool IsStarted();
    IPluginHost GetHost();
    ViewerPanel GetViewer();
    void Start();
    void Stop();
    bool IsBusy();
    bool CanHandle(SessionRequest request);
    string GetToken();
    /// <summary>
    /// The list is passed by ref, so an implementation may fill the caller's list or swap in a new
    /// one.
    /// </summary>
    void GetPending(ref List<ServiceCommands> commands);
    IntPtr GetHandle();
}
