/*
 * Mutable holder for a named start-to-end span, an enabled flag and a list of items, with
 * accessors that read and write fields without checks.
 */
using System.Collections.Generic;

public sealed class Record
{
	public long GetStart()
	{
		return this.start;
	}

	public void SetStart(long value)
	{
		this.start = value;
	}

	public long GetEnd()
	{
		return this.end;
	}

	public void SetEnd(long value)
	{
		this.end = value;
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

	public bool IsEnabled()
	{
		return this.enabled;
	}

	public void SetEnabled(bool value)
	{
		this.enabled = value;
	}

	/// <summary>
	/// Hands out the stored list itself, not a copy, so edits to it reach this record.
	/// </summary>
	public List<RecordItem> GetItems()
	{
		return this.items;
	}

	public void SetItems(List<RecordItem> value)
	{
		this.items = value;
	}

	private long start;

	private long end;

	private string name;

	private bool enabled;

	private List<RecordItem> items;
}
