/// <summary>
/// Receives custom columns, a button provider and an enabled flag.
/// </summary>
public interface ICustomColumnSink
{
    void AddColumn(Calbedex.Plugins.Core.Upload.RPC.Models.PluginWeb_CustomColumn column);

    void SetButtonProvider(ICustomButtonProvider provider);

    void SetEnabled(bool enabled);
}
