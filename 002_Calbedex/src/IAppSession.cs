/*
 * Disposable session contract for the user, login state and expiry, permissions, the token,
 * settings, plugin loading by reference and the host window handle.
 */
using System;
using System.Collections.Generic;

internal interface IAppSession : IDisposable
{
    HostBase GetUser();
    bool IsLoggedIn();
    IDocumentSession GetDocumentSession();
    aws GetSettings();
    void Login();
    void Logout();
    bool IsExpired();
    bool HasPermission(brs permission);
    string GetToken();
    void LoadPlugins(ref List<CommandsBase> plugins);
    IntPtr GetWindowHandle();
}
