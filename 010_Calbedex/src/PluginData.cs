using System.Xml.Linq;
using System.Linq;
using System.Diagnostics;
using System.Collections.Generic;

/// <summary>Plugin data class.</summary>
public sealed class PluginData : Calbedex.Plugins.Core.Shared.Models.Plugin_AbstractData
{
    private string _identifier;
    /// <summary>
    /// Label.
    /// </summary>
    public string Label;
    /// <summary>
    /// Note.
    /// </summary>
    public string Note;
    /// <summary>
    /// Gets the identifier.
    /// </summary>
    public string GetIdentifier()
    {
        return this._identifier;
    }

    /// <summary>
    /// Sets the identifier.
    /// </summary>
    public void SetIdentifier(string value)
    {
        _identifier = value;
    }
}
