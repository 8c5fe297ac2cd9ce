/*
 * Web view window: resize and visibility listeners in add/remove pairs, opening a URL under an
 * owner handle with message and close callbacks, closing, and network credentials.
 */
using System;
using System.Net;

internal interface IWebViewWindow
{
    void AddResizeListener(EventHandler<TextEventArgs> handler);

    void RemoveResizeListener(EventHandler<TextEventArgs> handler);

    void AddVisibilityListener(EventHandler<bool> handler);

    void RemoveVisibilityListener(EventHandler<bool> handler);

    TextEventArgs OpenWindow(string url, Func<string, string> onMessage, IntPtr owner, string title, Func<string, string> onClose);

    void CloseWindow();

    NetworkCredential GetCredentials();
}
