/*
 * Holds optional raw preview bytes; Data stays null until assigned.
 */
namespace Calbedex.Plugins.Core.Upload.RPC.Models;

public class PluginWeb_FilePreview
{
    private byte[]? _data;

    public byte[]? Data
    {
        get => _data;
        set => _data = value;
    }
}
