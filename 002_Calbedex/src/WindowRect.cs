/// <summary>
/// Window rectangle given by integer left, top, right and bottom edges.
/// </summary>
internal struct WindowRect
{
    public int Left;
    public int Top;
    public int Right;
    public int Bottom;
}
