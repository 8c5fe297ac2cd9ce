/*
 * Declares an entity node with loaded-event subscription, naming, path, metadata and option
 * access. It also declares a window host that opens a window by URL with message and close
 * callbacks, and prompts for credentials.
 */
using System;
using System.Collections.Generic;
using System.Net;

public interface IEntityNode
{
    void AddLoaded(EventHandler<EventArgs> handler);
    void RemoveLoaded(EventHandler<EventArgs> handler);

    string GetDisplayName();
    IBoxCommentApi GetMetadata();
    string GetPath();
    string GetIdentifier();

    /// <summary>
    /// Options come back as key-value pairs, and the out flag reports selection alongside them.
    /// </summary>
    List<KeyValuePair<string, IBoxComment>> GetOptions(out bool itemsSelected);

    void SetIdentifier(long id);
    void SetIdentifierName(string id);
}

internal interface IWindowHost
{
    void AddCompleted(EventHandler<WindowResult> handler);
    void RemoveCompleted(EventHandler<WindowResult> handler);
    void AddStateChanged(EventHandler<bool> handler);
    void RemoveStateChanged(EventHandler<bool> handler);

    WindowResult OpenWindow(string url, Func<string, string> onMessage, IntPtr owner, string title, Func<string, string> onClose);
    void CloseWindow();

    NetworkCredential ExportFileCredentialPrompt();
}
