/// <summary>
/// Upload entry built from a FileRecord3 by copying its metadata through base-class setters, plus
/// its own location and ready flag. Create sets location from the record's revision code and leaves
/// ready false; the record's FileName fills both Title and the revision.
/// </summary>
public sealed class UploadItem : UploadItemBase
{
	private string location;

	private bool ready;

	public static UploadItem Create(FileRecord3 record)
	{
		UploadItem item = new UploadItem();
		item.SetFileName(record.GetContentType());
		item.SetFileSize(record.GetFileSize());
		item.Title = record.FileName;
		item.SetLastModified(record.GetUploadedAt());
		item.SetAuthor(record.GetOwnerName());
		item.SetDescription(record.GetLabel());
		item.SetCategory(record.GetNativeFormat());
		item.SetLocation(record.GetRevisionCode());
		item.SetRevision(record.FileName);
		item.SetVersion(Source.GetVersion(record.GetLabel()));
		return item;
	}

	public string GetLocation()
	{
		return location;
	}

	public void SetLocation(string value)
	{
		location = value;
	}

	public bool IsReady()
	{
		return ready;
	}

	public void SetReady(bool value)
	{
		ready = value;
	}
}
