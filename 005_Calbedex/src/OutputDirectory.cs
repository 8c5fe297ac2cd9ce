using System.IO;

/// <summary>
///     A directory path which is created, if missing, whenever it is converted to a <see cref="string" />.
/// </summary>
internal sealed class OutputDirectory
{
	private readonly string _path;

	public OutputDirectory(string path)
	{
		_path = path;
	}

	/// <summary>
	/// Converting to a string creates the directory, so even ToString has this side effect.
	/// </summary>
	public static implicit operator string(OutputDirectory directory)
	{
		if (!Directory.Exists(directory._path)) Directory.CreateDirectory(directory._path);
		return directory._path;
	}

	public override string ToString()
	{
		return (string)this;
	}
}
