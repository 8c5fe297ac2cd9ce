using System.IO;

/// <summary>
/// A file name paired with a number.
/// </summary>
internal struct NumberedFile
{
    private string fileName;
    private int number;

    /// <summary>
    /// Initializes a new <see cref="NumberedFile"/> instance.
    /// </summary>
    /// <param name="number">The number.</param>
    /// <param name="fileName">The file name.</param>
    public NumberedFile(int number, string fileName)
        : this()
    {
        // The number and the file name are stored as given, with no checks on either.
        this.FileName = fileName;
        this.SetNumber(number);
    }

    /// <summary>
    /// Gets or sets the file name of <see cref="NumberedFile"/>.
    /// </summary>
    public string FileName
    {
        get
        {
            return this.fileName;
        }

        set
        {
            this.fileName = value;
        }
    }

    /// <summary>
    /// Gets the number of <see cref="NumberedFile"/>.
    /// </summary>
    public int GetNumber()
    {
        return this.number;
    }

    public void SetNumber(int value)
    {
        this.number = value;
    }

    public override string ToString()
    {
        // Only the file name part of the path is shown, so "C:\out\a.nwd" with number 3 formats
        // with "a.nwd".
        return string.Format(ResourceStringCache.GetString(-1250841540), this.GetNumber(), Path.GetFileName(this.FileName));
    }
}
