public sealed partial class CalbedexCommandPlugin
{
    private static ClashDetectionPlugin _comments;

    /// <summary>
    /// Opens the "Calbedex Comments" pane through the comment plug-in, which refuses while signed out.
    /// </summary>
    private static void OpenComments()
    {
        _comments = _comments ?? new ClashDetectionPlugin();
        if (_comments.EnsureReady())
        {
            _comments.Run();
        }
    }
}
