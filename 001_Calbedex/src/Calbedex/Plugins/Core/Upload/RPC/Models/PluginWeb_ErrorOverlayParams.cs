/*
 * Holds the title, body and transparency flag for an error overlay. The flag defaults to false
 * through an optional constructor argument.
 */
using Calbedex.Plugins.CoreD.Utils.Extras;
using System.Runtime.Serialization.Json;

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
