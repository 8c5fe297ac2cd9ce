namespace Calbedex.Plugins.Core.Upload.RPC.Models;

/// <summary>
/// Parameters of an overlay.
/// </summary>
public class PluginWeb_ErrorOverlayParams
{
    /// <summary>
    /// Overlay title.
    /// Can be omitted in case <see cref="IsTransparencyOverlay"/> equals to true. 
    /// </summary>
    public string Title;

    /// <summary>
    /// Overlay message.
    /// </summary>
    public string Body;

    /// <summary>
    /// Is transparency overlay.
    /// </summary>
    public bool IsTransparencyOverlay;

    /// <summary>
    /// Title may be null when isTransparencyOverlay is true, as the field comment allows.
    /// </summary>
    public PluginWeb_ErrorOverlayParams(string title, string body, bool isTransparencyOverlay = false)
    {
        Title = title;
        Body = body;
        IsTransparencyOverlay = isTransparencyOverlay;
    }
}
