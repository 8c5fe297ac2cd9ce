/// <summary>
/// Record with an id, name and path, plus a viewpoint and a layer style.
/// </summary>
internal sealed class ProjectRecord
{
    public string Id;
    public string Name;
    public string Path;
    public ViewpointState Viewpoint;
    public ModelLayerStyle Layers;
}
