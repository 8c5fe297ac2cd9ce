/*
 * Carries a file preview as raw bytes in Data.
 */
namespace Calbedex.Plugins.Core.Upload.RPC.Models
{
    public class PluginWeb_FilePreview
    {
        public byte[] Data { get; set; }
    }
}
