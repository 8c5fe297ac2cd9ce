/*
 * View settings with title, description, dimensions and scale; the nullable axis bounds let an
 * unset limit be told apart from zero.
 */
using Autodesk.Navisworks.Api;
using Autodesk.Navisworks.Api.Interop.ComApi;

internal sealed class ViewSettings {
    public string Title;
    public string Description;
    public double Width;
    public double Height;
    public double Depth;
    public double Scale;
    public double? MinimumX;
    public double? MaximumX;
    public double? MinimumY;
    public double? MaximumY;
    public double? MinimumZ;
}
