/// <summary>
/// Model pairing a file id with its hash string, both settable freely.
/// </summary>
internal sealed class FileHashInfo : ModelBase
{
	private string fileId;
	private string hash;
	public string FileId
	{
		get
		{
			return fileId;
		}
		set
		{
			fileId = value;
		}
	}
	public string Hash
	{
		get
		{
			return hash;
		}
		set
		{
			hash = value;
		}
	}
}
