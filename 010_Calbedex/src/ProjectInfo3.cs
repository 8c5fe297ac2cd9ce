/// <summary>
/// Project data an export package carries to the upload agent (its callers only hand it on, they
/// read no member).
/// </summary>
public sealed class ProjectInfo3
{
}
