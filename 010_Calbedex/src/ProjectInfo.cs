/*
 * A request carrying a project id that data-contract serialization requires to be present.
 */
using System.Runtime.Serialization;

internal sealed class ProjectInfo : RequestBase<UserProfile>
{
    [DataMember(IsRequired = true)]
    public long ProjectId { get; set; }
}
