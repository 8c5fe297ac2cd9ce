namespace BoxUpload
{
    /// <summary>
    /// The folder tree's nodes show no icon: the folder picture is not in the repository.
    /// </summary>
    internal static class Utils
    {
        public static readonly System.Windows.Media.ImageSource FolderIcon;
    }
}
