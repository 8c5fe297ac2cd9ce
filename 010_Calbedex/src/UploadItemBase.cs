/*
 * Abstract base holding file and document metadata for an item to be uploaded. Each value lives in
 * a private field behind a get/set method pair, except Title, which is a property over its own
 * field. Setters store their input as given, without checks or conversion. Unset values keep the
 * language defaults: null for strings, 0 for size and version, and DateTime.MinValue for the
 * last-modified time.
 */
using System;

public abstract class UploadItemBase
{
    public string GetFileName()
    {
        return fileName;
    }

    public void SetFileName(string value)
    {
        fileName = value;
    }

    public long GetFileSize()
    {
        return fileSize;
    }

    /// <summary>
    /// Any long is accepted, including negative values; nothing here ties the size to a real file.
    /// </summary>
    public void SetFileSize(long value)
    {
        fileSize = value;
    }

    public string Title
    {
        get
        {
            return title;
        }
        set
        {
            title = value;
        }
    }

    public DateTime GetLastModified()
    {
        return lastModified;
    }

    public void SetLastModified(DateTime value)
    {
        lastModified = value;
    }

    public string GetAuthor()
    {
        return author;
    }

    public void SetAuthor(string value)
    {
        author = value;
    }

    public string GetDescription()
    {
        return description;
    }

    public void SetDescription(string value)
    {
        description = value;
    }

    public string GetCategory()
    {
        return category;
    }

    public void SetCategory(string value)
    {
        category = value;
    }

    public string GetRevision()
    {
        return revision;
    }

    public void SetRevision(string value)
    {
        revision = value;
    }

    public int GetVersion()
    {
        return version;
    }

    /// <summary>
    /// The version is an int and is kept apart from the string revision; setting one leaves the
    /// other unchanged.
    /// </summary>
    public void SetVersion(int value)
    {
        version = value;
    }

    private string fileName;
    private long fileSize;
    private string title;
    private DateTime lastModified;
    private string author;
    private string description;
    private string category;
    private string revision;
    private int version;
}
