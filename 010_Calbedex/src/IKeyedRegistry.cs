using System;
using System.Collections.Generic;

internal interface IKeyedRegistry
{
    Action<string, Exception> Error { get; set; }
    Action<string> GetLogWriter();
    void SetLogWriter(Action<string> writer);
    string GetDefaultName();
    void SetDefaultName(string name);
    NamedPair Find(string name);
    /// <summary>
    /// The create delegate takes the name and value; the returned pair becomes the registry entry
    /// for that name.
    /// </summary>
    NamedPair FindOrAdd(string name, string value, Func<string, string, NamedPair> create);
    string GetKey(NamedPair pair);
}
