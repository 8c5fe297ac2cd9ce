/*
 * Represents one node in a tree of point cloud chunks, holding its placement, bounds, visibility
 * state and loaded data. FromProcessingNode builds the tree children first and gives every node
 * the same layer, chunk reader and post-processing step. The constructor places a node from its
 * name and layer size, then derives a cubic box and an enclosing sphere. RequestChunk hands
 * OnChunkRead to the service; that callback decodes bytes into Loader, and ReleaseLoaded disposes
 * and clears it.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using BimServer.Rendering.PointClouds.Contracts;

internal sealed class PointCloudNode
{
    private Func<byte[], int, int, ChunkData> chunkReader;
    private bool visible;
    private bool selected;
    private int level;
    private string name;
    private int index;
    private Vector3F bounds;
    private PointCloudNode[] children;
    private PointCloudProcessor layer;
    private double weight;
    private ulong stamp;
    public BoundingBox2 BoundingVolume;
    public BoundingSphere2 BoundingSphere;
    private Func<PointCloudNode, ChunkData, ChunkData> postProcess;
    public bool IsReady;
    /// <summary>
    /// Holds the loaded chunk data; starts empty and is replaced through Update by OnChunkRead and
    /// ReleaseLoaded.
    /// </summary>
    public readonly LoadSlot<ChunkData> Loader = new LoadSlot<ChunkData>(null);

    public PointCloudNode(
        string name,
        int index,
        PointCloudProcessor layer,
        Func<byte[], int, int, ChunkData> chunkReader,
        PointCloudNode[] children = null,
        Func<PointCloudNode, ChunkData, ChunkData> postProcess = null)
    {
        SetName(name);
        SetIndex(index);
        SetLayer(layer);
        this.chunkReader = chunkReader;
        // Names matching one resource string get a zero offset; any other name must split into
        // three numbers. The index picks this node's entry in the layer's size list.
        SetBounds(name != ResourceStringCache.GetString(-1250836557)
            ? ParseOffset(name, layer.GetLayerSizes()[index])
            : new Vector3F(0f, 0f, 0f));
        SetChildren(children);

        // The box is a cube of side size starting at Bounds; the sphere's radius is half its
        // diagonal, size * √3 / 2, so size 2 gives about 1.732.
        double size = Layer().GetLayerSizes()[Index()];
        BoundingVolume = new BoundingBox2(Bounds().ToVector32(), Bounds().ToVector32() + new Vector32(size, size, size));
        BoundingSphere = new BoundingSphere2(BoundingVolume.Center(), (BoundingVolume.Max - BoundingVolume.Min).Length() * 0.5);
        SetStamp(0ul);
        this.postProcess = postProcess;
    }

    public bool IsVisible()
    {
        return visible;
    }

    public void SetVisible(bool value)
    {
        visible = value;
    }

    public bool IsSelected()
    {
        return selected;
    }

    public void SetSelected(bool value)
    {
        selected = value;
    }

    public int Level()
    {
        return level;
    }

    private void SetLevel(int value)
    {
        level = value;
    }

    public string Name()
    {
        return name;
    }

    private void SetName(string value)
    {
        name = value;
    }

    public int Index()
    {
        return index;
    }

    private void SetIndex(int value)
    {
        index = value;
    }

    public Vector3F Bounds()
    {
        return bounds;
    }

    private void SetBounds(Vector3F value)
    {
        bounds = value;
    }

    public PointCloudNode[] Children()
    {
        return children;
    }

    private void SetChildren(PointCloudNode[] value)
    {
        children = value;
    }

    public PointCloudProcessor Layer()
    {
        return layer;
    }

    private void SetLayer(PointCloudProcessor value)
    {
        layer = value;
    }

    public double Weight()
    {
        return weight;
    }

    public void SetWeight(double value)
    {
        weight = value;
    }

    public ulong Stamp()
    {
        return stamp;
    }

    public void SetStamp(ulong value)
    {
        stamp = value;
    }

    /// <summary>
    /// True only when data exists, its points report loaded and they are not cancelled;
    /// HasLoadedData needs only non-null points.
    /// </summary>
    public bool IsLoadedNotCancelled()
    {
        ChunkData data = Loader.Get();
        if (data != null)
        {
            if (data.Points != null && data.Points.IsLoaded())
            {
                return !data.Points.IsCancelled();
            }
        }
        return false;
    }

    public bool HasLoadedData()
    {
        ChunkData data = Loader.Get();
        return data != null && data.Points != null;
    }

    public bool HasPostProcess()
    {
        return postProcess != null;
    }

    /// <summary>
    /// Returns early when no reader is set or points are already present, so repeat calls do not
    /// read again. Buffer and scratch are passed by reference, so the service may replace them and
    /// the caller keeps whichever arrays it ends with.
    /// </summary>
    public void RequestChunk(IPointCloudService service, string key, ref byte[] buffer, ref byte[] scratch)
    {
        if (chunkReader == null)
        {
            return;
        }
        if (HasLoadedData())
        {
            return;
        }
        Action<byte[], int, int> onChunkRead = OnChunkRead;
        service.ReadPointBlocks(this, onChunkRead, key, ref buffer, ref scratch);
    }

    public void ReleaseLoaded()
    {
        // Disposes any current data and stores null, so HasLoadedData is false afterwards and a
        // later RequestChunk reads again.
        Loader.Update(data =>
        {
            if (data != null)
            {
                data.Dispose();
            }
            return null;
        });
    }

    /// <summary>
    /// An empty list gives false; otherwise true as soon as IsBeyondPlane holds for one plane.
    /// </summary>
    public bool IntersectsAnyPlane(List<Plane> planes)
    {
        if (planes.Count == 0)
        {
            return false;
        }
        return planes.Any(IsBeyondPlane);
    }

    public void UpdateWeight(int screenHeight, Matrix42 view, Matrix42 projection)
    {
        // Weight = halfHeight * radius * M22 / distance, where distance runs from the sphere
        // center to the point in the view's M41–M43. Example: height 1000, radius 5, M22 2,
        // distance 100 gives 500 * 5 / (0.5 * 100) = 50.
        double inverseScale = 1d / projection.M22;
        double halfHeight = screenHeight / 2d;
        Vector32 center = BoundingSphere.Center;
        double distance = center.DistanceTo(new Vector32(view.M41, view.M42, view.M43));
        SetWeight(halfHeight * (BoundingSphere.W / (inverseScale * distance)));
        // Index 0 nodes get 1 + weight², so the example's 50 becomes 2501 and their weight is
        // never below 1.
        if (Index() == 0)
        {
            SetWeight(1d + Math.Pow(Weight(), 2d));
        }
    }

    private static Vector3F ParseOffset(string key, double scale)
    {
        // Key "1_2_3" with scale 2 gives (2, 4, 6); fewer than three parts or non-numeric parts
        // throw.
        string[] parts = key.Split(new char[] { '_' });
        return new Vector3F(
            (float)scale * float.Parse(parts[0], CultureInfo.InvariantCulture),
            (float)scale * float.Parse(parts[1], CultureInfo.InvariantCulture),
            (float)scale * float.Parse(parts[2], CultureInfo.InvariantCulture));
    }

    public static PointCloudNode FromProcessingNode(
        PointCloudProcessingNode node,
        PointCloudProcessor layer,
        Func<byte[], int, int, ChunkData> chunkReader,
        Func<PointCloudNode, ChunkData, ChunkData> postProcess)
    {
        PointCloudNode[] childNodes = node.Children
            .Select(child => FromProcessingNode(child, layer, chunkReader, postProcess))
            .ToArray();
        return new PointCloudNode(node.Key, node.Layer, layer, chunkReader, childNodes, postProcess);
    }

    private void OnChunkRead(byte[] buffer, int offset, int length)
    {
        // An offset of zero or below is ignored and leaves Loader unchanged.
        if (offset > 0)
        {
            Loader.Update(previous =>
            {
                ChunkData data = chunkReader(buffer, offset, length);
                if (postProcess != null)
                {
                    data = postProcess(this, data);
                }
                // Level follows the decoded and possibly post-processed data, falling back to 0
                // when the result is null.
                SetLevel(data != null ? data.Level : 0);
                return data;
            });
        }
    }

    private bool IsBeyondPlane(Plane plane)
    {
        // Tests the negated sphere center; true when its signed distance is at least the radius W.
        return plane.SignedDistance(-BoundingSphere.Center) >= BoundingSphere.W;
    }
}
