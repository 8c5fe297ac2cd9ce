/// <summary>
/// Written for this project from its one caller, TermMappings (GetGuidForKind, GetMappingTable), which
/// names these two kinds; no other kind is known.
/// </summary>
internal enum ProductKind
{
    HB2021,
    NW
}
