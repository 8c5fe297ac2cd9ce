/// <summary>
/// Written for this project from its caller (StringResolver): how the resolver was first reached.
/// </summary>
[System.Flags]
internal enum CallerFlags
{
    None = 0,
    Trusted = 1,
    Reflection = 2,
    External = 4
}
