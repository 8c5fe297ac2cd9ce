/*
 * Receives custom column definitions, button-provider values and a visibility setting.
 */
using Calbedex.Plugins.Core.Upload.RPC.Models;

public interface ICustomColumnSink
{
    void AddColumn(PluginWeb_CustomColumn column);
    void SetColumnValue(ICustomButtonProvider provider);
    void SetVisible(bool visible);
}
