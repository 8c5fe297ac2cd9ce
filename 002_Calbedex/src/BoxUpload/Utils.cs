namespace BoxUpload
{
    /// <summary>
    /// Written for this project from its caller (the folder tree's nodes): the folder picture is not
    /// in the repository, so the nodes show no icon.
    /// </summary>
    internal static class Utils
    {
        public static readonly System.Windows.Media.ImageSource FolderIcon;
    }
}
