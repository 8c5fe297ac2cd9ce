/// <summary>
/// Tracks online state through connection and state-change events, an online check, login arguments
/// for an owner window handle, and reconnecting.
/// </summary>
internal interface IConnectionMonitor
{
    void AddConnectedHandler(System.EventHandler<LoginArgs> handler);

    void RemoveConnectedHandler(System.EventHandler<LoginArgs> handler);

    void AddStateChangedHandler(System.EventHandler<bool> handler);

    void RemoveStateChangedHandler(System.EventHandler<bool> handler);

    bool IsOnline();

    LoginArgs GetConnectionArgs(nint ownerHandle);

    void Reconnect();
}
