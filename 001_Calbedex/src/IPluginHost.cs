/*
 * Host contract that extends environment info with project info, the file browser, viewer and
 * navigator access, paired add and remove handlers for selection, load and close events, and
 * refresh, show, hide and close calls.
 */
using System;

public interface IPluginHost : IEnvironmentInfo
{
    ProjectInfo GetProjectInfo();
    IFileDialogHost GetFileBrowser();
    ViewerControl GetViewer();
    NavigatorControl GetNavigator();
    /// <summary>
    /// Remove only detaches a handler if it is given the same delegate that was added, so pair
    /// every Add with its Remove.
    /// </summary>
    void AddSelectionHandler(EventHandler<SelectionChangedArgs> handler);
    void RemoveSelectionHandler(EventHandler<SelectionChangedArgs> handler);
    void AddLoadedHandler(EventHandler<EventArgs> handler);
    void RemoveLoadedHandler(EventHandler<EventArgs> handler);
    void AddClosedHandler(EventHandler<ClosedEventArgs> handler);
    void RemoveClosedHandler(EventHandler<ClosedEventArgs> handler);
    void Refresh();
    void Show(ViewerPanel panel);
    void Hide(ViewerPanel panel);
    void Close();
}
