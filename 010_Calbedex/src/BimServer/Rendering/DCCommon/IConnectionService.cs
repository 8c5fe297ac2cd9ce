using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Net;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;

internal interface IConnectionService
{
    /// <summary>
    /// Each Add has a matching Remove for the same handler, so callers must keep their delegate
    /// instance to unsubscribe.
    /// </summary>
    void AddCompleted(EventHandler<TextEventArgs> handler);

    void RemoveCompleted(EventHandler<TextEventArgs> handler);

    void AddBusyChanged(EventHandler<bool> handler);

    void RemoveBusyChanged(EventHandler<bool> handler);

    TextEventArgs Connect(string address, Func<string, string> tokenProvider, nint ownerHandle, string clientName, Func<string, string> textProvider);

    void Disconnect();

    NetworkCredential GetCredentials();
}
