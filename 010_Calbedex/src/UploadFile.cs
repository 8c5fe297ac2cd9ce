/// <summary>
/// Holds six values: caption, file name, MIME type, comment, author and a byte array. Each member
/// only stores or returns its field without checks, so null is kept as given, and SetContent stores
/// the array reference it receives.
/// </summary>
public sealed class UploadFile
{
    private string caption;

    private string fileName;

    private string mimeType;

    private string comment;

    private string author;

    private byte[] content;

    public string Caption
    {
        get { return caption; }
        set { caption = value; }
    }

    public string FileName
    {
        get { return fileName; }
        set { fileName = value; }
    }

    public string MimeType
    {
        get { return mimeType; }
        set { mimeType = value; }
    }

    public string GetComment()
    {
        return comment;
    }

    public void SetComment(string value)
    {
        comment = value;
    }

    public string GetAuthor()
    {
        return author;
    }

    public void SetAuthor(string value)
    {
        author = value;
    }

    public byte[] GetContent()
    {
        return content;
    }

    public void SetContent(byte[] value)
    {
        content = value;
    }
}
