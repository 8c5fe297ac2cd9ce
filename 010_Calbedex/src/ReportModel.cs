using System.Collections.Generic;
using System.Linq;

internal sealed class ReportModel : IEntryCollection
{
	private List<Constraint> items;

	private List<IPropertyGroup> columns;

	private List<BoxFile> rows;

	public List<Constraint> Items
	{
		get
		{
			return items;
		}
		set
		{
			items = value;
		}
	}

	public List<IPropertyGroup> GetColumns()
	{
		return columns;
	}

	public void SetColumns(List<IPropertyGroup> value)
	{
		columns = value;
	}

	public List<BoxFile> Rows
	{
		get
		{
			return rows;
		}
		set
		{
			rows = value;
		}
	}

	public List<IPropertyGroup> GetPropertyGroups()
	{
		return GetColumns();
	}

	public int GetEntryCount(EntityId item)
	{
		// Returns -1 when Items is null or no constraint matches the id, so callers can tell "not
		// found" apart from a count of zero.
		int? result = Items?.FirstOrDefault((Constraint r) => (long)r.TargetId == (long)item)?.EntryCount;
		return result ?? (-1);
	}

	public bool HasChanges()
	{
		// Throws if Rows is null; an empty Rows yields false.
		return Rows.Any((BoxFile r) => r.IsModified());
	}

	public List<IDocumentSelection> GetAttachments()
	{
		// Cast throws InvalidCastException at ToList if any row does not implement
		// IDocumentSelection.
		return Rows.Cast<IDocumentSelection>().ToList();
	}
}
