/// <summary>
/// ToVector3: the same vector under the name CsgMesh gives its float copy (as ToVector32).
/// </summary>
public partial struct Vector33
{
    public Vector33 ToVector3() => this;
}
