/// <summary>
/// DiskCache's root folder, made from a path and used wherever a path string is.
/// </summary>
sealed class CacheDirectory
{
	readonly string path;

	public CacheDirectory(string path)
	{
		this.path = path;
	}

	public static implicit operator string(CacheDirectory directory) => directory.path;
}
