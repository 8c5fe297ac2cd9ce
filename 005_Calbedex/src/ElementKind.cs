/// <summary>
/// Distinguishes class from enum elements; Class is 0 and so the default.
/// </summary>
internal enum ElementKind
{
    Class = 0,
    Enum = 1
}
