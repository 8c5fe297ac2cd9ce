/// <summary>
/// Mutable struct bundling a scan position, the Viewport and SourceReader it reads from, the
/// current character, a length and a limit, each behind a getter/setter pair. Because it is a value
/// type, a copy keeps its own index, character and counts, so setters called on a copy leave the
/// original unchanged. ToString returns only the current character.
/// </summary>
internal struct ScanState
{
	private int index;

	private Viewport scanner;

	private SourceReader source;

	private char currentChar;

	private int length;

	private int limit;

	public int GetIndex()
	{
		return this.index;
	}

	public void SetIndex(int value)
	{
		this.index = value;
	}

	public Viewport GetScanner()
	{
		return this.scanner;
	}

	public void SetScanner(Viewport value)
	{
		this.scanner = value;
	}

	public SourceReader GetSource()
	{
		return this.source;
	}

	public void SetSource(SourceReader value)
	{
		this.source = value;
	}

	public char GetCurrentChar()
	{
		return this.currentChar;
	}

	public void SetCurrentChar(char value)
	{
		this.currentChar = value;
	}

	public int GetLength()
	{
		return this.length;
	}

	public void SetLength(int value)
	{
		this.length = value;
	}

	public int GetLimit()
	{
		return this.limit;
	}

	public void SetLimit(int value)
	{
		this.limit = value;
	}

	public override string ToString()
	{
		return this.GetCurrentChar().ToString();
	}
}
