/*
 * Holds an active flag and a title as plugin data, exposed through paired get and set methods
 * rather than properties.
 */
using Calbedex.Plugins.Core.Shared.Models;

public sealed class PluginStateData : Plugin_AbstractData
{
    private bool _isActive;
    private string _title;
    
    
    public bool IsActive()
    {
        return _isActive;
    }

    public void SetActive(bool _isActive)
    {
        this._isActive = _isActive;
    }

    public string GetTitle()
    {
        return _title;
    }

    public void SetTitle(string _title)
    {
        this._title = _title;
    }
}
