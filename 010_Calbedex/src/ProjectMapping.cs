/// <summary>
/// Turns a RecentProjectState into a SessionMarker, copying the last open time and casting the
/// latest project id to EntityId; a missing id stays null, and null input returns null.
/// </summary>
internal static class ProjectMapping
{
    internal static SessionMarker ToProjectInfo(this RecentProjectState src)
    {
        if (src == null)
            return null;

        var bearerModel = new SessionMarker();
        bearerModel.SetLastModified(src.LastLogProjectOpen);

        var latestId = src.LatestProjectID;
        EntityId? projectID = latestId.HasValue ? (EntityId)latestId.GetValueOrDefault() : null;

        bearerModel.SetProjectId(projectID);
        return bearerModel;
    }
}
