using System;

/// <summary>
/// MissingDataFileException: what the readers throw when the data file a block names is missing
/// (the message and the FileNotFoundException inside).
/// </summary>
internal sealed partial class BinaryDataReference
{
    internal sealed class MissingDataFileException : Exception
    {
        public MissingDataFileException(string message, Exception inner) : base(message, inner)
        {
        }
    }
}
