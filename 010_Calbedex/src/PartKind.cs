/// <summary>
/// The two layouts of a model part's blocks (ModelPart.GetKind): with a head block (Indexed) or a
/// tail block (Paletted).
/// </summary>
internal enum PartKind
{
    Indexed,
    Paletted
}
