/*
 * Carries a file preview as a raw byte array.
 */
using Calbedex.Plugins.Core.Client.Shared.Models;

namespace Calbedex.Plugins.Core.Upload.RPC.Models
{
    public class PluginWeb_FilePreview
    {
        public byte[] Data { get; set; }
    }
}
