/// <summary>
/// Side of a plane a point lies on (CsgMesh's plane test).
/// </summary>
internal enum PlaneSide
{
    Front,
    Back,
    Coplanar
}
