/*
 * Stores metadata for one file, all supplied to the constructor in a single call. Each value has a
 * public getter and a private setter, so nothing outside the class can change a record once it is
 * built. Values are stored exactly as passed, without checks.
 */
using System;

internal sealed class FileRecord
{
    private int id;

    private long length;

    private int version;

    private string checksum;

    private FileOwner owner;

    private DateTime createdAt;

    private CaptureElementKind format;

    private string comment;

    private BoundingBox3 category;

    private string fileName;

    /// <summary>
    /// Each argument goes through its private setter, except the file name, which goes through the
    /// FileName property's private set. None of the setters validates, so nulls and negative
    /// lengths are kept as given.
    /// </summary>
    public FileRecord(int recordId, long recordLength, int recordVersion, string recordChecksum, FileOwner recordOwner, DateTime recordCreatedAt, CaptureElementKind recordFormat, string recordComment, BoundingBox3 recordCategory, string recordFileName)
    {
        SetId(recordId);
        SetLength(recordLength);
        SetVersion(recordVersion);
        SetChecksum(recordChecksum);
        SetOwner(recordOwner);
        SetCreatedAt(recordCreatedAt);
        SetFormat(recordFormat);
        SetComment(recordComment);
        SetCategory(recordCategory);
        FileName = recordFileName;
    }

    public int GetId()
    {
        return id;
    }

    private void SetId(int value)
    {
        id = value;
    }

    public long GetLength()
    {
        return length;
    }

    private void SetLength(long value)
    {
        length = value;
    }

    public int GetVersion()
    {
        return version;
    }

    private void SetVersion(int value)
    {
        version = value;
    }

    public string GetChecksum()
    {
        return checksum;
    }

    private void SetChecksum(string value)
    {
        checksum = value;
    }

    public FileOwner GetOwner()
    {
        return owner;
    }

    private void SetOwner(FileOwner value)
    {
        owner = value;
    }

    public DateTime GetCreatedAt()
    {
        return createdAt;
    }

    private void SetCreatedAt(DateTime value)
    {
        createdAt = value;
    }

    public CaptureElementKind GetFormat()
    {
        return format;
    }

    private void SetFormat(CaptureElementKind value)
    {
        format = value;
    }

    public string GetComment()
    {
        return comment;
    }

    private void SetComment(string value)
    {
        comment = value;
    }

    public BoundingBox3 GetCategory()
    {
        return category;
    }

    private void SetCategory(BoundingBox3 value)
    {
        category = value;
    }

    /// <summary>
    /// Unlike the other values, this one is a property rather than a Get/Set method pair, but its
    /// setter is also private, so it too is fixed after construction.
    /// </summary>
    public string FileName
    {
        get
        {
            return fileName;
        }
        private set
        {
            fileName = value;
        }
    }
}
