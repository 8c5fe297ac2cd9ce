using Autodesk.Navisworks.Api;

/// <summary>
/// Written for this project from its callers (NavisworksUtils.ToViewpoint, ItemsChangedArgs): a
/// comment's camera in host units, applied to a host viewpoint.
/// </summary>
public abstract class ViewpointBase
{
    protected ViewpointBase(Vector33 up, Vector33 position, Vector33 direction, double aspectRatio)
    {
        Up = up;
        Position = position;
        Direction = direction;
        AspectRatio = aspectRatio;
    }

    public Vector33 Up { get; }
    public Vector33 Position { get; }
    public Vector33 Direction { get; }
    public double AspectRatio { get; }

    public virtual void ApplyTo(Viewpoint viewpoint)
    {
        viewpoint.Position = new Point3D(Position.X, Position.Y, Position.Z);
        viewpoint.AlignDirection(new Vector3D(Direction.X, Direction.Y, Direction.Z));
        viewpoint.AlignUp(new Vector3D(Up.X, Up.Y, Up.Z));
        viewpoint.AspectRatio = AspectRatio;
    }
}

public sealed class OrthographicViewpoint : ViewpointBase
{
    public OrthographicViewpoint(Vector33 up, Vector33 position, Vector33 direction, double aspectRatio, double scale)
        : base(up, position, direction, aspectRatio)
    {
        Scale = scale;
    }

    public double Scale { get; }

    public override void ApplyTo(Viewpoint viewpoint)
    {
        base.ApplyTo(viewpoint);
        viewpoint.Projection = ViewpointProjection.Orthographic;
        viewpoint.VerticalExtentAtFocalDistance = Scale;
    }
}

public sealed class PerspectiveViewpoint : ViewpointBase
{
    public PerspectiveViewpoint(Vector33 up, Vector33 position, Vector33 direction, double aspectRatio, double fieldOfView)
        : base(up, position, direction, aspectRatio)
    {
        FieldOfView = fieldOfView;
    }

    public double FieldOfView { get; }

    public override void ApplyTo(Viewpoint viewpoint)
    {
        base.ApplyTo(viewpoint);
        viewpoint.Projection = ViewpointProjection.Perspective;
        viewpoint.FocalDistance = FieldOfView;
    }
}
