/*
 * Login host: Login runs against an address, using callbacks that read the redirect and the token,
 * under an owner window and title, and returns a LoginResult. Login-completed and busy events are
 * attached through paired add and remove methods.
 */
using System;
using System.Net;

internal interface IWebLoginHost
{
    void AddLoginCompleted(EventHandler<LoginResult> handler);
    void RemoveLoginCompleted(EventHandler<LoginResult> handler);
    void AddBusyChanged(EventHandler<bool> handler);
    void RemoveBusyChanged(EventHandler<bool> handler);
    LoginResult Login(string address, Func<string, string> readRedirect, IntPtr ownerHandle, string title, Func<string, string> readToken);
    void Logout();
    NetworkCredential GetCredential();
}
