/*
 * Holds the title and body of an error overlay, and whether it is shown as a transparency overlay.
 */
namespace Calbedex.Plugins.Core.Upload.RPC.Models
{
    public class PluginWeb_ErrorOverlayParams
    {
        public string Title;
        public string Body;
        public bool IsTransparencyOverlay;
        /// <summary>
        /// Not a transparency overlay unless the caller passes true.
        /// </summary>
        public PluginWeb_ErrorOverlayParams(string title, string body, bool isTransparencyOverlay = false)
        {
            this.Title = title;
            this.Body = body;
            this.IsTransparencyOverlay = isTransparencyOverlay;
        }
    }
}
