/// <summary>
/// Holds one file's size, optional parent id, name, Timestamp-typed parent folder, content type,
/// upload time, owner, label, native format, revision code and metadata behind getter/setter pairs,
/// with FileName as the one property. No setter validates or converts anything: each stores its
/// argument as given, including null for the reference fields, and each getter returns it
/// unchanged.
/// </summary>
public sealed class FileRecord3
{
	private long fileSize;
	/// <summary>
	/// Null means no parent id has been set, which is also the state of a new record.
	/// </summary>
	private long? parentId;
	private string fileName;
	private Timestamp parentFolder;
	private string contentType;
	/// <summary>
	/// Stays default(DateTime), which is DateTime.MinValue, until SetUploadedAt is called.
	/// </summary>
	private System.DateTime uploadedAt;
	private string ownerName;
	private string label;
	private string nativeFormat;
	private string revisionCode;
	private FileMetadata metadata;

	public long GetFileSize()
	{
		return fileSize;
	}

	public void SetFileSize(long value)
	{
		fileSize = value;
	}

	public long? GetParentId()
	{
		return parentId;
	}

	public void SetParentId(long? value)
	{
		parentId = value;
	}

	public string FileName
	{
		get { return fileName; }
		set { fileName = value; }
	}

	public Timestamp GetParentFolder()
	{
		return parentFolder;
	}

	public void SetParentFolder(Timestamp value)
	{
		parentFolder = value;
	}

	public string GetContentType()
	{
		return contentType;
	}

	public void SetContentType(string value)
	{
		contentType = value;
	}

	public System.DateTime GetUploadedAt()
	{
		return uploadedAt;
	}

	public void SetUploadedAt(System.DateTime value)
	{
		uploadedAt = value;
	}

	public string GetOwnerName()
	{
		return ownerName;
	}

	public void SetOwnerName(string value)
	{
		ownerName = value;
	}

	public string GetLabel()
	{
		return label;
	}

	public void SetLabel(string value)
	{
		label = value;
	}

	public string GetNativeFormat()
	{
		return nativeFormat;
	}

	public void SetNativeFormat(string value)
	{
		nativeFormat = value;
	}

	public string GetRevisionCode()
	{
		return revisionCode;
	}

	public void SetRevisionCode(string value)
	{
		revisionCode = value;
	}

	public FileMetadata GetMetadata()
	{
		return metadata;
	}

	public void SetMetadata(FileMetadata value)
	{
		metadata = value;
	}
}
