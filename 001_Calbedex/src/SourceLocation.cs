/*
 * Pairs a source file name with a line number and renders them through a format string fetched
 * from resources.
 */
using System.IO;

internal struct SourceLocation
{
    private string fileName;

    private int line;

    public string FileName
    {
        get
        {
            return fileName;
        }
        set
        {
            fileName = value;
        }
    }

    public SourceLocation(int line, string fileName)
    {
        // Both fields must be assigned before the struct constructor may call the FileName setter
        // or SetLine.
        this.fileName = null;
        this.line = 0;
        FileName = fileName;
        SetLine(line);
    }

    public int GetLine()
    {
        return line;
    }

    public void SetLine(int line)
    {
        this.line = line;
    }

    public override string ToString()
    {
        string format = ResourceStrings.ozy(-1821478061);
        object arg = GetLine();
        // The line fills the first format slot and the file name, stripped of its directory, fills
        // the second.
        return string.Format(format, arg, Path.GetFileName(FileName));
    }
}
