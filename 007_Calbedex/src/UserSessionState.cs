/// <summary>
/// User entity with an optional latest project id and the last project-open time.
/// </summary>
internal sealed class UserSessionState : EntityBase
{
    public System.Nullable<long> LatestProjectID;

    public System.Nullable<System.DateTime> LastLogProjectOpen;
}
