using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

/// <summary>
/// The translation tables the Localizer has loaded, keyed by the file each came from; Find falls
/// back to the default language when the asked one was never loaded.
/// </summary>
internal sealed class DefaultResourceHost : IKeyedRegistry
{
    private readonly Dictionary<string, NamedPair> tables = new Dictionary<string, NamedPair>();
    private Action<string> logWriter;
    private string defaultName;

    public Action<string, Exception> Error { get; set; } = (message, ex) => { };

    public Action<string> GetLogWriter()
    {
        return logWriter;
    }

    public void SetLogWriter(Action<string> writer)
    {
        logWriter = writer;
    }

    public string GetDefaultName()
    {
        return defaultName;
    }

    public void SetDefaultName(string name)
    {
        defaultName = name;
    }

    public NamedPair Find(string name)
    {
        return tables.Values.FirstOrDefault(t => t.Name == name) ?? tables.Values.FirstOrDefault(t => t.Name == defaultName);
    }

    /// <summary>
    /// Loads the table of the given language from the folder once, through create.
    /// </summary>
    public NamedPair FindOrAdd(string name, string value, Func<string, string, NamedPair> create)
    {
        string key = Path.Combine(name, value ?? string.Empty);
        if (!tables.TryGetValue(key, out NamedPair pair))
        {
            pair = create?.Invoke(name, value);
            if (pair == null)
            {
                return null;
            }
            tables[key] = pair;
            logWriter?.Invoke(key);
        }
        return pair;
    }

    public string GetKey(NamedPair pair)
    {
        return tables.FirstOrDefault(t => t.Value == pair).Key;
    }
}

/// <summary>
/// The language asked for, by default the user's interface language.
/// </summary>
internal sealed class DefaultLanguageProvider : IStringValue
{
    private string value = CultureInfo.CurrentUICulture.TwoLetterISOLanguageName;

    public string GetValue()
    {
        return value;
    }

    public void SetValue(string value)
    {
        this.value = value;
    }
}
