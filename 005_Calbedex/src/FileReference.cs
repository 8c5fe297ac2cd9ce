/// <summary>
/// Holds an optional link to an existing file source, readable and replaceable.
/// </summary>
internal sealed class FileReference : FileItem
{
	private FileSource existingFile;
	public FileSource ExistingFile
	{
		get
		{
			return existingFile;
		}
		set
		{
			existingFile = value;
		}
	}
}
