/// <summary>
/// What CsvRowReader.ReadFields does with an empty line.
/// </summary>
internal enum ReadFlags
{
	EmptyField,
	SkipEmpty,
	EmptyRow,
	StopAtEmpty
}
