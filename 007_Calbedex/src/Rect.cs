/// <summary>
/// Stores an integer rectangle as left, top, width and height with no validation, so zero or
/// negative sizes are kept as given. Left and Top are properties, while width and height use get
/// and set methods. ToString formats all four through a resolved format string.
/// </summary>
internal struct Rect
{
    private int top;
    private int left;
    private int width;
    private int height;

    public Rect(int left, int top, int width, int height)
        : this()
    {
        Top = top;
        Left = left;
        SetWidth(width);
        SetHeight(height);
    }

    public int Top
    {
        get { return top; }
        set { top = value; }
    }

    public int Left
    {
        get { return left; }
        set { left = value; }
    }

    public int GetWidth()
    {
        return width;
    }

    public void SetWidth(int value)
    {
        width = value;
    }

    public int GetHeight()
    {
        return height;
    }

    public void SetHeight(int value)
    {
        height = value;
    }

    public override string ToString()
    {
        return string.Format(StringResolver.ResolveString(1081582167), Left, Top, GetWidth(), GetHeight());
    }
}
