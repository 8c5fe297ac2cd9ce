/// <summary>
/// Per-node data a mesh pass attaches to a graph node (ModelItem2.GetStyle/SetStyle); a pass
/// derives its own holder from it (Relaxer.AccumulatorHolder). Written for this project from those
/// callers; they call no members on it.
/// </summary>
internal abstract class RenderStyle
{
}
