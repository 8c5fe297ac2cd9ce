/*
 * Plugin session built on runtime info, giving project, settings, user context and logger.
 * Listeners for selection, refresh and status events come in add/remove pairs, so each added
 * handler should be removed to release it. Items can be added, removed, cleared or refreshed.
 */
using System;

public interface IPluginSession : IRuntimeInfo
{
    ProjectContext GetProjectContext();

    IPluginContext GetSettings();

    EnvironmentConfig GetUserContext();

    IPluginLogger GetLogger();

    void AddSelectionListener(EventHandler<ItemChangedEventArgs> handler);

    void RemoveSelectionListener(EventHandler<ItemChangedEventArgs> handler);

    void AddRefreshListener(EventHandler<EventArgs> handler);

    void RemoveRefreshListener(EventHandler<EventArgs> handler);

    void AddStatusListener(EventHandler<EnvironmentEventArgs> handler);

    void RemoveStatusListener(EventHandler<EnvironmentEventArgs> handler);

    void RefreshItems();

    void AddItem(SessionInfo2 item);

    void RemoveItem(SessionInfo2 item);

    void ClearItems();
}
