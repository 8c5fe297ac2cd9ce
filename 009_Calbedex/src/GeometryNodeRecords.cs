// Records named by the fields of GeometryNode; their callers use none of their members.

internal sealed class NodePoint
{
}

internal sealed class MaterialInfo
{
}

internal sealed class TransformInfo
{
}

internal sealed class BoundsInfo
{
}

internal sealed class NodeOwner
{
}
