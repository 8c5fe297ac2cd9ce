/*
 * Pairs a version number with a file path and prints them together through a resolved format
 * string, showing only the file name part of the path.
 */
using System.IO;

internal struct FileReference
{
    private string fileName;

    private int version;

    public FileReference(int version, string fileName) : this()
    {
        FileName = fileName;
        SetVersion(version);
    }

    public string FileName
    {
        get { return fileName; }
        set { fileName = value; }
    }

    public int GetVersion()
    {
        return version;
    }

    public void SetVersion(int value)
    {
        version = value;
    }

    public override string ToString()
    {
        return string.Format(StringResolver.ResolveString(1081582204), GetVersion(), Path.GetFileName(FileName));
    }
}
