/// <summary>
/// Rectangle given by its left, top, right and bottom edges as doubles.
/// </summary>
internal sealed class ViewportBounds
{
    public double Left;
    public double Top;
    public double Right;
    public double Bottom;
}
