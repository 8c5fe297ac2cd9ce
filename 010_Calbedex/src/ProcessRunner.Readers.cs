using System.Text;

/// <summary>
/// The constructors of the two temp-file readers (a StreamReader has none without arguments): the
/// file and its encoding, as ToolRunner opens its output.
/// </summary>
internal partial class ProcessRunner
{
    public sealed partial class TempDirectoryReader
    {
        public TempDirectoryReader(string path, Encoding encoding) : base(path, encoding)
        {
        }
    }

    protected sealed partial class TempFileReader
    {
        public TempFileReader(string path, Encoding encoding) : base(path, encoding)
        {
        }
    }
}
