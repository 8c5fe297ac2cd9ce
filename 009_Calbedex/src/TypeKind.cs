/// <summary>
/// Distinguishes class from enum, with Class as the default zero value.
/// </summary>
internal enum TypeKind
{
    Class = 0,
    Enum = 1,
}
