/// <summary>
/// The boolean operation CsgMesh runs on two meshes; Combine keeps all faces. Written from its callers.
/// </summary>
internal enum BooleanOp
{
    Union,
    Intersection,
    Difference,
    Combine
}
