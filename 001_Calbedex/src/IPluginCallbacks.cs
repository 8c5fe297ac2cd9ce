/*
 * Host callbacks that add a custom column, remove one by its button provider, and switch read-only
 * mode.
 */
using Calbedex.Plugins.Core.Upload.RPC.Models;

public interface IPluginCallbacks
{
    void AddColumn(PluginWeb_CustomColumn column);
    void RemoveColumn(ICustomButtonProvider provider);
    void SetReadOnly(bool readOnly);
}
