/// <summary>
/// The boolean operation CsgMesh runs on two meshes; Combine keeps all faces.
/// </summary>
internal enum BooleanOp
{
    Union,
    Intersection,
    Difference,
    Combine
}
