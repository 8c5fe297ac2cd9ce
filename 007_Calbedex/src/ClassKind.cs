/// <summary>
/// Tells a class apart from an enum; Class is zero and so is the default.
/// </summary>
internal enum ClassKind
{
    Class = 0,

    Enum = 1
}
