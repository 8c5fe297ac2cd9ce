/*
 * Viewer host contract with a Refreshed event exposed through raw accessors, viewer, project and
 * user names, and the project repository. GetEntries returns keyed plugin entries with a complete
 * flag as an out value, and Select works by ID or by name.
 */
using System;
using System.Collections.Generic;

public interface IViewerHost
{
    void add_Refreshed(EventHandler<EventArgs> handler);
    void remove_Refreshed(EventHandler<EventArgs> handler);
    string GetViewerName();
    IProjectRepository GetRepository();
    string GetProjectName();
    string GetUserName();
    List<KeyValuePair<string, IPluginItem>> GetEntries(out bool complete);
    void Select(long id);
    void Select(string name);
}
