/// <summary>
/// Mode of a mesh visitor (Visitor.GetStatus); visitors start in Normal. Written for this project
/// from its callers (Visitor, Relaxer).
/// </summary>
internal enum SolverMode
{
	Normal,
	Optimal
}
