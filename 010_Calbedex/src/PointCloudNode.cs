/*
 * Represents one cube of a layered point cloud tree, built recursively from processing nodes. The
 * key gives the cube's offset as grid coordinates times the layer's size, and the bounds and
 * bounding sphere follow from that. Loading goes through an external processor that calls back
 * with a data chunk. The node turns the chunk into a resource through the loader and an optional
 * post-load step, and stores it in a thread-safe Pending slot. UpdateWeight ranks nodes by their
 * projected screen size.
 */
using BimServer.Rendering.PointClouds.Contracts;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

internal sealed class PointCloudNode
{
    private Func<byte[], int, int, DisposeGuard> loader;
    private bool hidden;
    private bool selected;
    private int level;
    private string key;
    private int layer;
    private Vector32 offset;
    private PointCloudNode[] children;
    private PointCloudLayers cloud;
    private double weight;
    private ulong revision;
    public BoundingBox2 Bounds;
    public MeasurePlane BoundingSphere;
    private Func<PointCloudNode, DisposeGuard, DisposeGuard> postLoad;
    public bool Flagged;
    /// <summary>
    /// Holds the loaded resource, or null. It is read by IsLoaded and HasLoadError, replaced on
    /// load and cleared by ResetDisposal.
    /// </summary>
    public readonly ThreadSafeValue<DisposeGuard> Pending = new ThreadSafeValue<DisposeGuard>(null);

    public PointCloudNode(string key, int layer, PointCloudLayers cloud, Func<byte[], int, int, DisposeGuard> loader, PointCloudNode[] children = null, Func<PointCloudNode, DisposeGuard, DisposeGuard> postLoad = null)
    {
        SetKey(key);
        SetLayer(layer);
        SetCloud(cloud);
        this.loader = loader;
        // The offset must be set before Bounds, which is built from it. The one key matched here
        // gets a zero offset and is not parsed.
        SetOffset(key != StringResolver.ResolveString(194119013) ? ParseOffset(key, cloud.GetLayerSizes()[layer]) : new Vector32(0f, 0f, 0f));
        SetChildren(children);
        // The box is a cube whose side is this layer's size. For example, offset (4,8,0) and size
        // 4 give a box from (4,8,0) to (8,12,4).
        Bounds = new BoundingBox2(GetOffset().ToVector33(), GetOffset().ToVector33() + new Vector33(GetCloud().GetLayerSizes()[GetLayer()], GetCloud().GetLayerSizes()[GetLayer()], GetCloud().GetLayerSizes()[GetLayer()]));
        // The radius is half the cube's diagonal, s√3/2 ≈ 0.866s for a side of s.
        BoundingSphere = new MeasurePlane(Bounds.GetCenter(), (Bounds.Max - Bounds.Min).Length() * 0.5);
        SetRevision(0ul);
        this.postLoad = postLoad;
    }

    public bool IsHidden() => hidden;

    public void SetHidden(bool value)
    {
        hidden = value;
    }

    public bool IsSelected() => selected;

    public void SetSelected(bool value)
    {
        selected = value;
    }

    public int GetLevel() => level;

    private void SetLevel(int value)
    {
        level = value;
    }

    public string GetKey() => key;

    private void SetKey(string value)
    {
        key = value;
    }

    public int GetLayer() => layer;

    private void SetLayer(int value)
    {
        layer = value;
    }

    public Vector32 GetOffset() => offset;

    private void SetOffset(Vector32 value)
    {
        offset = value;
    }

    public PointCloudNode[] GetChildren() => children;

    private void SetChildren(PointCloudNode[] value)
    {
        children = value;
    }

    public PointCloudLayers GetCloud() => cloud;

    private void SetCloud(PointCloudLayers value)
    {
        cloud = value;
    }

    public double GetWeight() => weight;

    public void SetWeight(double value)
    {
        weight = value;
    }

    public ulong GetRevision() => revision;

    public void SetRevision(ulong value)
    {
        revision = value;
    }

    public bool HasLoadError()
    {
        var resource = Pending.Get();
        if (resource != null)
        {
            // An error is reported only once the resource has finished without success. A missing
            // or still-running resource counts as no error.
            if (resource.Resource != null && resource.Resource.IsFinished())
            {
                return !resource.Resource.Succeeded();
            }
        }
        return false;
    }

    public bool IsLoaded()
    {
        var resource = Pending.Get();
        // This is true once a resource object is present, even if it has not finished.
        return resource != null && resource.Resource != null;
    }

    public bool HasPostLoad() => postLoad != null;

    public void RequestLoad(IPointCloudProcessor processor, string path, ref byte[] buffer, ref byte[] scratch)
    {
        if (loader == null) return;
        // The already-loaded check stops repeat requests from queuing another chunk for the same
        // node.
        if (IsLoaded()) return;
        processor.ProcessChunk(this, OnChunkLoaded, path, ref buffer, ref scratch);
    }

    public void ResetDisposal()
    {
        Pending.Update(resource =>
        {
            if (resource != null) resource.Dispose();
            return null;
        });
    }

    public bool IntersectsAny(List<Plane> planes)
    {
        if (planes.Count == 0) return false;
        // An empty plane list gives false. Otherwise the result is true when, for any plane, the
        // signed distance of the negated sphere center is at least the sphere radius.
        return planes.Any(plane => plane.SignedDistance(-BoundingSphere.Center) >= BoundingSphere.W);
    }

    public void UpdateWeight(int viewportHeight, Matrix4 view, Matrix4 projection)
    {
        var center = BoundingSphere.Center;
        // The vertical scale is taken as M22, so focal = 1/M22, and the camera position is read
        // from the view's translation row.
        double focal = 1d / projection.M22;
        double halfHeight = viewportHeight / 2d;
        // The weight is the sphere's projected radius in pixels: halfHeight × radius / (focal ×
        // distance). For example, a height of 1000, a radius of 2, M22 = 2 (focal 0.5) and a
        // distance of 10 give 500 × 2 / 5 = 200.
        SetWeight(halfHeight * (BoundingSphere.W / (focal * center.Distance(new Vector33(view.M41, view.M42, view.M43)))));
        if (GetLayer() == 0)
        {
            // Layer 0 weights are raised to 1 + w², so 200 becomes 40001. These nodes then rank
            // far above deeper layers.
            SetWeight(1d + Math.Pow(GetWeight(), 2d));
        }
    }

    private static Vector32 ParseOffset(string key, double size)
    {
        // The key has the form "x_y_z" with invariant-culture numbers. Key "1_2_0" at size 4 gives
        // (4, 8, 0). Fewer than three parts throws, and extra parts are ignored.
        var parts = key.Split('_');
        return new Vector32(
            (float)size * float.Parse(parts[0], CultureInfo.InvariantCulture),
            (float)size * float.Parse(parts[1], CultureInfo.InvariantCulture),
            (float)size * float.Parse(parts[2], CultureInfo.InvariantCulture));
    }

    public static PointCloudNode Create(PointCloudProcessingNode node, PointCloudLayers cloud, Func<byte[], int, int, DisposeGuard> loader, Func<PointCloudNode, DisposeGuard, DisposeGuard> postLoad)
    {
        // Children are built first, depth-first. All nodes share the same cloud, loader and
        // post-load function.
        var children = node.Children.Select(child => Create(child, cloud, loader, postLoad)).ToArray();
        return new PointCloudNode(node.Key, node.Layer, cloud, loader, children, postLoad);
    }

    private void OnChunkLoaded(byte[] data, int offset, int length)
    {
        // A chunk at offset 0 is ignored and leaves Pending unchanged.
        if (offset > 0)
        {
            // The previous value in Pending is replaced without being disposed here.
            Pending.Update(_ => Load(data, offset, length));
        }
    }

    private DisposeGuard Load(byte[] data, int offset, int length)
    {
        var resource = loader(data, offset, length);
        if (postLoad != null)
        {
            resource = postLoad(this, resource);
        }
        // The level records the resource's retry count, or 0 when no resource was produced.
        SetLevel(resource != null ? resource.Retries : 0);
        return resource;
    }
}
