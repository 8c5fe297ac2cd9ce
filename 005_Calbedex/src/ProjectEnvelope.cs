/// <summary>
/// Log record wrapping a user account in its Project field.
/// </summary>
internal sealed class ProjectEnvelope : LogRecordBase
{
    public UserAccount Project;
}
