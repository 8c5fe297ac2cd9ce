/*
 * Host CAD document abstraction: paired add and remove methods manage change subscriptions,
 * getters expose identity, path and services, GetCustomProperties returns named property records
 * with an out flag for changes, and the active item is set by numeric or string id.
 */
using System;
using System.Collections.Generic;
using Calbedex.Plugins.Core.Client.Shared.Models;
using Calbedex.Plugins.Core.Upload.RPC.Models;

public interface ICadDocument {
    void AddChangedHandler(EventHandler<EventArgs> handler);
    void RemoveChangedHandler(EventHandler<EventArgs> handler);
    string GetDisplayName();
    IProjectServices GetServices();
    string GetFilePath();
    string GetNativeId();
    List<KeyValuePair<string, IPropertyRecord>> GetCustomProperties(out bool hasChanges);
    void SetActiveItem(long id);
    void SetActiveItem(string id);
}
