/// <summary>
/// Pairs a text with an IsEmpty flag. Create marks any text as not empty regardless of its content,
/// and CreateEmpty pairs true with an empty string.
/// </summary>
internal sealed class TextResult
{
    public bool IsEmpty;

    public string Text;

    public TextResult(bool isEmpty, string text)
    {
        IsEmpty = isEmpty;
        Text = text;
    }

    public static TextResult Create(string text)
    {
        return new TextResult(false, text);
    }

    public static TextResult CreateEmpty()
    {
        return new TextResult(true, string.Empty);
    }
}
