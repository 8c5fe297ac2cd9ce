using Autodesk.Navisworks.Api;
using Autodesk.Navisworks.Api.Clash;
using Calbedex.Plugins.Core.Client.Shared.Models;
using xml_positions = Calbedex.Plugins.Core.Positions.Models.Plugin_Position;
using xml_scale = Calbedex.Plugins.Core.Scaling.Models.Plugin_Scale;

/// <summary>
/// Rectangle given by its corner and its size.
/// </summary>
internal sealed class BoundingRectangle {
    public double X;
    public double Y;
    public double Width;
    public double Height;
}
