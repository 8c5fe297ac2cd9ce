public sealed partial class CalbedexCommandPlugin
{
    /// <summary>
    /// Set when the event watcher loads: true when the browser runtime the views need is there.
    /// </summary>
    internal static bool hasActiveDocument;
}
