/*
 * Mutable rectangle holding an X, Y position plus Width and Height, all as doubles.
 */
using Autodesk.Navisworks.Api;
using Autodesk.Navisworks.Api.Clash;
using Calbedex.Plugins.Core.Client.Shared.Models;

internal sealed class BoundingRectangle {
    public double X;
    public double Y;
    public double Width;
    public double Height;
}
