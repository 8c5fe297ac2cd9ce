/// <summary>
/// The two product kinds TermMappings names (GetGuidForKind, GetMappingTable); no other kind is known.
/// </summary>
internal enum ProductKind
{
    HB2021,
    NW
}
