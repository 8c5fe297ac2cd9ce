/// <summary>
/// Side of a plane a point lies on (CsgMesh's plane test); written from its callers.
/// </summary>
internal enum PlaneSide
{
    Front,
    Back,
    Coplanar
}
