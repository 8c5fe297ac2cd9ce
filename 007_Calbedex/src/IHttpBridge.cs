using System;
using System.Collections.Generic;
using System.IO;

internal interface IHttpBridge
{
    /// <summary>
    /// Receives a message and its exception when a request fails.
    /// </summary>
    Action<string, Exception> Error { get; set; }
    Action<string> GetInfoHandler();
    void SetInfoHandler(Action<string> handler);
    string GetBaseUrl();
    void SetBaseUrl(string url);
    NameValueEntry CreateRequest(string path);
    /// <summary>
    /// The factory builds the request entry from path and body; CreateRequest builds one from a
    /// path only.
    /// </summary>
    NameValueEntry CreateRequestWith(string path, string body, Func<string, string, NameValueEntry> factory);
    string ReadResponse(NameValueEntry request);
}
