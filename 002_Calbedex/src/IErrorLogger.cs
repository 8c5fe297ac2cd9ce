/*
 * Error reporting contract with a settable exception callback, a string error handler, the last
 * error message, and lookup, creation and formatting of ResourceEntry items by key.
 */
using System;

internal interface IErrorLogger
{
    Action<string, Exception> Error
    {
        get;
        set;
    }

    Action<string> GetErrorHandler();
    void SetErrorHandler(Action<string> handler);
    string GetLastError();
    void LogError(string message);
    ResourceEntry GetEntry(string key);
    ResourceEntry GetOrAddEntry(string key, string value, Func<string, string, ResourceEntry> factory);
    string FormatEntry(ResourceEntry entry);
}
