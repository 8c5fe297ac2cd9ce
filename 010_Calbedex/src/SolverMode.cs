/// <summary>
/// Mode of a mesh visitor (Visitor.GetStatus); visitors start in Normal.
/// </summary>
internal enum SolverMode
{
	Normal,
	Optimal
}
