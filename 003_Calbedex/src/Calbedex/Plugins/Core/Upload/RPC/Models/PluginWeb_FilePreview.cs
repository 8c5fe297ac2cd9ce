/*
 * Holds preview bytes as one settable array; the getter hands back the same array reference that
 * was set.
 */
namespace Calbedex.Plugins.Core.Upload.RPC.Models
{
    public class PluginWeb_FilePreview
    {
        private byte[] _data;

        public byte[] Data
        {
            get => _data;
            set => _data = value;
        }
    }
}
