/*
 * Carries an error overlay's title and body. The transparency flag is false unless the
 * constructor's third argument is given.
 */
namespace Calbedex.Plugins.Core.Upload.RPC.Models
{
    public class PluginWeb_ErrorOverlayParams
    {
        public string Title;
        public string Body;
        public bool IsTransparencyOverlay;

        public PluginWeb_ErrorOverlayParams(string title, string body, bool isTransparencyOverlay = false)
        {
            Title = title;
            Body = body;
            IsTransparencyOverlay = isTransparencyOverlay;
        }
    }
}
