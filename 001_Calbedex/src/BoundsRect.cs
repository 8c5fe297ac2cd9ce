/*
 * Four integer edges of a rectangle, stored as given with no check that Left is below Right or Top
 * below Bottom.
 */
using System.Net.Http;

struct BoundsRect
{
    public int Left;
    public int Top;
    public int Right;
    public int Bottom;
}
