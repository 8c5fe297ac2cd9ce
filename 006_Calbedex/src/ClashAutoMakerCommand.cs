using System.Collections.Generic;

internal sealed class ItemGroup
{
    public Session Session;
    /// <summary>
    /// Starts as an empty list, so callers can add items right after construction without a null
    /// check.
    /// </summary>
    public List<Item> Items = new List<Item>();

    public ItemGroup(Session caEntry)
    {
        Session = caEntry;
    }
}

internal sealed class TextFlag
{
    public bool IsEnabled;
    public string Text;

    public TextFlag(bool hasValue, string sourceLabel)
    {
        IsEnabled = hasValue;
        Text = sourceLabel;
    }

    /// <summary>
    /// Keeps the given text but leaves IsEnabled false.
    /// </summary>
    public static TextFlag FromText(string sourceLabel) => new TextFlag(false, sourceLabel);

    /// <summary>
    /// Returns an enabled flag with empty text.
    /// </summary>
    public static TextFlag CreateDefault() => new TextFlag(true, string.Empty);
}
