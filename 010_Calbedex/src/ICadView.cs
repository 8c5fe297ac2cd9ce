using System;

/// <summary>
/// Host view contract extending IHostInfo: it exposes the registry, gateway, settings and status
/// services, and lets callers subscribe to selection, close and viewport events.
/// </summary>
public interface ICadView : IHostInfo {
    ComponentRegistry GetComponentRegistry();
    IDocumentGateway GetDocumentGateway();
    EnvironmentConfig GetSettings();
    StatusService GetStatusService();
    /// <summary>
    /// Every Add method here pairs with a Remove that takes the same argument, including the
    /// UploadJob model-change listeners.
    /// </summary>
    void AddSelectionChangedHandler(EventHandler<ValidationEventArgs> handler);
    void RemoveSelectionChangedHandler(EventHandler<ValidationEventArgs> handler);
    void AddClosedHandler(EventHandler<EventArgs> handler);
    void RemoveClosedHandler(EventHandler<EventArgs> handler);
    void AddViewportChangedHandler(EventHandler<EnvironmentChangeArgs> handler);
    void RemoveViewportChangedHandler(EventHandler<EnvironmentChangeArgs> handler);
    void Activate();
    void AddModelChangeListener(UploadJob job);
    void RemoveModelChangeListener(UploadJob job);
    void Close();
}
