/*
 * Abstract holder for one document's metadata: file name, size, title, modification time,
 * description, path, folder name, owner name and file count. Each value sits in a private field
 * behind a getter/setter pair, except Title, which is a property. Setters check nothing, so null
 * strings and negative sizes or counts are stored exactly as given.
 */
using System;

public abstract class DocumentRecord
{
	public string GetFileName()
	{
		return this.fileName;
	}

	public void SetFileName(string value)
	{
		this.fileName = value;
	}

	public long GetSize()
	{
		return this.size;
	}

	public void SetSize(long value)
	{
		this.size = value;
	}

	/// <summary>
	/// Title is the only value read and written with property syntax; every other value uses
	/// Get/Set methods.
	/// </summary>
	public string Title
	{
		get
		{
			return this.title;
		}
		set
		{
			this.title = value;
		}
	}

	public DateTime GetModified()
	{
		return this.modified;
	}

	public void SetModified(DateTime value)
	{
		this.modified = value;
	}

	public string GetDescription()
	{
		return this.description;
	}

	public void SetDescription(string value)
	{
		this.description = value;
	}

	public string GetPath()
	{
		return this.path;
	}

	public void SetPath(string value)
	{
		this.path = value;
	}

	public string GetFolderName()
	{
		return this.folderName;
	}

	public void SetFolderName(string value)
	{
		this.folderName = value;
	}

	public string GetOwnerName()
	{
		return this.ownerName;
	}

	public void SetOwnerName(string value)
	{
		this.ownerName = value;
	}

	public int GetFileCount()
	{
		return this.fileCount;
	}

	public void SetFileCount(int value)
	{
		this.fileCount = value;
	}

	private string fileName;

	private long size;

	private string title;

	/// <summary>
	/// Holds DateTime.MinValue until SetModified is called.
	/// </summary>
	private DateTime modified;

	private string description;

	private string path;

	private string folderName;

	private string ownerName;

	/// <summary>
	/// Zero until SetFileCount is called.
	/// </summary>
	private int fileCount;
}
