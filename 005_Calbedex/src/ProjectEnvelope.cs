using UserProfile = UserAccount;

/// <summary>
/// Wraps a user profile in a log record.
/// </summary>
internal sealed class ProjectEnvelope : LogRecordBase
{
    public UserProfile Project;
}
