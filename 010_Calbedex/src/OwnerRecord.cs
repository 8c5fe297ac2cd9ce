/// <summary>
/// Written for this project from its callers: the owner a level or viewpoint record is kept with;
/// the callers only store and hand it on.
/// </summary>
public sealed class OwnerRecord
{
}
