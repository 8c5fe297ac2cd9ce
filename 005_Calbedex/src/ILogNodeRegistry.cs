/*
 * Registry of named log nodes with a settable log handler, log path and error callback.
 * GetOrAddNode takes a factory receiving name and value.
 */
using System;

internal interface ILogNodeRegistry
{
    Action<string, Exception> Error { get; set; }

    Action<string> GetLogHandler();

    void SetLogHandler(Action<string> handler);

    string GetLogPath();

    void SetLogPath(string path);

    NameMappingPair FindNode(string name);

    NameMappingPair GetOrAddNode(string name, string value, Func<string, string, NameMappingPair> factory);

    string GetNodeName(NameMappingPair node);
}
