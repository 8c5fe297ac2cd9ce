/// <summary>
/// What CsvRowReader.ReadFields does with an empty line. Written for this project from that caller.
/// </summary>
internal enum ReadFlags
{
	EmptyField,
	SkipEmpty,
	EmptyRow,
	StopAtEmpty
}
