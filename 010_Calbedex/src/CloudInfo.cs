using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

/// <summary>
/// A plain holder. Until set, strings and the descriptor are null, the flags false, the size 0 and
/// the date DateTime.MinValue.
/// </summary>
public sealed class CloudInfo
{
	public CloudDescriptor GetDescriptor()
	{
		return this.descriptor;
	}

	public void SetDescriptor(CloudDescriptor value)
	{
		this.descriptor = value;
	}

	public string Name
	{
		get
		{
			return this.name;
		}
		set
		{
			this.name = value;
		}
	}

	public string GetPath()
	{
		return this.path;
	}

	public void SetPath(string value)
	{
		this.path = value;
	}

	public bool IsPublic()
	{
		return this.isPublic;
	}

	public void SetPublic(bool value)
	{
		this.isPublic = value;
	}

	public string GetLabel()
	{
		return this.label;
	}

	public void SetLabel(string value)
	{
		this.label = value;
	}

	/// <summary>
	/// A long, so sizes over 2 GB fit.
	/// </summary>
	public long GetSizeBytes()
	{
		return this.sizeBytes;
	}

	public void SetSizeBytes(long value)
	{
		this.sizeBytes = value;
	}

	public bool IsReadOnly()
	{
		return this.isReadOnly;
	}

	public void SetReadOnly(bool value)
	{
		this.isReadOnly = value;
	}

	public DateTime GetCreatedAt()
	{
		return this.createdAt;
	}

	public void SetCreatedAt(DateTime value)
	{
		this.createdAt = value;
	}

	private CloudDescriptor descriptor;

	private string name;

	private string path;

	private bool isPublic;

	private string label;

	private long sizeBytes;

	private bool isReadOnly;

	private DateTime createdAt;
}
