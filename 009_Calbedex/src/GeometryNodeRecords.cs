// Records named by the fields of GeometryNode that no file of the first commit defines; written
// from their callers, which use none of their members.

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
