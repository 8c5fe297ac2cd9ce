public sealed partial class CalbedexCommandPlugin
{
    /// <summary>
    /// Opens the "Calbedex Comments" pane through the comment plug-in, which refuses while signed out.
    /// </summary>
    private static void OpenComments()
    {
        ClashDetectionPlugin comments = new ClashDetectionPlugin();
        if (comments.EnsureReady())
        {
            comments.Run();
        }
    }
}
