/*
 * Holds the raw bytes of a file preview for transfer.
 */
namespace Calbedex.Plugins.Core.Upload.RPC.Models
{
    public class PluginWeb_FilePreview
    {
        public byte[] Data
        {
            get;
            set;
        }
    }
}
