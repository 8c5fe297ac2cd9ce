using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Text;

internal interface INotifier
{
    /// <summary>
    /// Each Add needs its matching Remove, or the notifier keeps the handler and its target alive.
    /// </summary>
    void AddStatusChanged(EventHandler<TextEventArgs> handler);
    void RemoveStatusChanged(EventHandler<TextEventArgs> handler);
    void AddVisibleChanged(EventHandler<bool> handler);
    void RemoveVisibleChanged(EventHandler<bool> handler);
    bool IsRunning();
    TextEventArgs CreateStatusArgs(IntPtr handle);
    void Start();
}
