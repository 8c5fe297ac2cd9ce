/*
 * Logging hooks held as replaceable delegates for errors and info, a log path, and helpers that
 * parse, create and format NameValuePair values, where Create builds the pair through the caller's
 * factory.
 */
using System;

internal interface IErrorLogger
{
    Action<string, Exception> Error { get; set; }
    Action<string> GetInfo();
    void SetInfo(Action<string> info);
    string GetLogPath();
    void SetLogPath(string path);
    NameValuePair Parse(string text);
    NameValuePair Create(string name, string value, Func<string, string, NameValuePair> factory);
    string Format(NameValuePair pair);
}
