/// <summary>
/// The blob record EntryPair, ImportItem and Node2 hold (Left/Right, Source/Target, Shape); they use
/// none of its members (ItemOrderComparer, out of the build, reads Source.Info.Order).
/// </summary>
internal sealed class Document2
{
}
