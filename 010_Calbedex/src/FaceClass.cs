/// <summary>
/// Where a face lies against the other mesh of a boolean operation (CsgMesh).
/// </summary>
internal enum FaceClass
{
    Inside,
    Outside,
    CoplanarSame,
    CoplanarOpposite
}
