/*
 * Holds an error overlay's title and body, plus a transparency flag that is false unless the
 * caller passes it.
 */
namespace Calbedex.Plugins.Core.Upload.RPC.Models;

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
