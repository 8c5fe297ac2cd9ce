/*
 * Carries a file preview as raw bytes; Data is null until assigned.
 */
namespace Calbedex.Plugins.Core.Upload.RPC.Models
{
    public class PluginWeb_FilePreview
    {
        private byte[] data;

        public byte[] Data { get => data; set => data = value; }
    }
}
