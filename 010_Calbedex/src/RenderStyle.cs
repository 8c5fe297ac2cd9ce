/// <summary>
/// Per-node data a mesh pass attaches to a graph node (ModelItem2.GetStyle/SetStyle); a pass
/// derives its own holder from it (Relaxer.AccumulatorHolder). No members are called on it.
/// </summary>
internal abstract class RenderStyle
{
}
