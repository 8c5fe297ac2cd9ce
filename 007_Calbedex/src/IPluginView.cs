using System;
using System.Collections.Generic;
using System.IO;

public interface IPluginView : IPluginInfo
{
    DocumentContext GetDocumentContext();
    IServiceHub GetWindowManager();
    EventHub GetEventHub();
    SelectionService GetSelectionService();
    /// <summary>
    /// Each Add handler method has a matching Remove method; call Remove on teardown, or the view
    /// keeps the handler alive.
    /// </summary>
    void AddSelectionHandler(EventHandler<SelectionChangedArgs> handler);
    void RemoveSelectionHandler(EventHandler<SelectionChangedArgs> handler);
    void AddLoadedHandler(EventHandler<EventArgs> handler);
    void RemoveLoadedHandler(EventHandler<EventArgs> handler);
    void AddNavigationHandler(EventHandler<ViewNavigationArgs> handler);
    void RemoveNavigationHandler(EventHandler<ViewNavigationArgs> handler);
    void Initialize();
    void ShowItem(Logger2 item);
    void HideItem(Logger2 item);
    void Refresh();
}
