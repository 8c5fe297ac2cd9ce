// The image kind of a comment's snapshot and the view-state parts a saved location may carry (no
// member of them is read).
global using ProjectionType = PluginCore.RPC.Models.BaseProjection.ProjectionType;

namespace Calbedex.Plugins.Core.Comments.Models
{
    public enum ImageType
    {
        Snapshot
    }

    public class ViewStateData
    {
    }

    public class MeasurePlane
    {
    }
}
