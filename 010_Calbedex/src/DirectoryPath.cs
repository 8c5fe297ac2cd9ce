using System.IO;

/// <summary>
/// Type that forces a path to existing. Use this instead
/// of using strings directly to refer to directories.
/// </summary>
internal sealed class DirectoryPath
{
    private readonly string _directoryPath;

    public DirectoryPath(string directoryPath)
    {
        _directoryPath = directoryPath;
    }

    /// <summary>
    /// Converting to string creates the directory if it is missing, so even ToString or logging
    /// touches the disk.
    /// </summary>
    public static implicit operator string(DirectoryPath d)
    {
        if (!Directory.Exists(d._directoryPath))
        {
            Directory.CreateDirectory(d._directoryPath);
        }
        return d._directoryPath;
    }

    public override string ToString() => this;
}
