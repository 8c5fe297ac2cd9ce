/*
 * Base for output writers that flush, write text files and accept named streams; its constructor
 * can delete an existing file first.
 */
using System.IO;

internal abstract class OutputFileBase
{
	public abstract void Flush();

	public abstract void WriteFile(string path, string content);

	public abstract void WriteStream(Stream stream, string name, bool leaveOpen);

	public OutputFileBase(string path, bool deleteExisting)
	{
		if (deleteExisting && File.Exists(path))
		{
			File.Delete(path);
		}
	}
}
