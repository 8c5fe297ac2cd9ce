/*
 * Holds the raw bytes of a file preview for transfer.
 */
namespace Calbedex.Plugins.Core.Upload.RPC.Models
{
    public class PluginWeb_FilePreview
    {
        #region Properties (1) 

        public byte[] Data { get; set; }

        #endregion Properties 
    }
}
