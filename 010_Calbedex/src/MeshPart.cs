using System.Collections.Generic;

/// <summary>
/// One shared part of a material batch: the geometry read once per instance hash and every place it
/// stands.
/// </summary>
internal sealed class MeshPart
{
    public PrimitiveMeshBuilder Geometry;
    public List<PlacedInstance> Instances = new List<PlacedInstance>();

    public MeshPart(PrimitiveMeshBuilder geometry)
    {
        Geometry = geometry;
    }
}

/// <summary>A placement of a part: its world transform, whether it mirrors, and its node index.</summary>
internal sealed class PlacedInstance
{
    public Matrix4 Transform;
    public bool IsMirrored;
    public int FaceId;

    public PlacedInstance(Matrix4 transform, bool isMirrored, int faceId)
    {
        Transform = transform;
        IsMirrored = isMirrored;
        FaceId = faceId;
    }
}
