/*
 * Request with a required project identifier, answered by KvResponse.
 */
using System.Runtime.Serialization;

internal sealed class ProjectInfo2 : RequestBase<KvResponse>
{
    [DataMember(IsRequired = true)]
    public long ProjectId { get; set; }
}
