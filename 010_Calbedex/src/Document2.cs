/// <summary>
/// The blob record EntryPair, ImportItem and Node2 hold (Left/Right, Source/Target, Shape); no file of
/// the first commit defines it. Written for this project from those callers, which use none of its
/// members (ItemOrderComparer, out of the build, reads Source.Info.Order).
/// </summary>
internal sealed class Document2
{
}
