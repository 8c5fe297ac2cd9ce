/*
 * Data-contract entity linking project id, file id, file name and discipline id; deserialization
 * fails when any member is absent.
 */
using System.Runtime.Serialization;

internal sealed class ProjectFile : EntityBase<FileReference>
{
    [DataMember(IsRequired = true)]
    public long ProjectId { get; set; }

    [DataMember(IsRequired = true)]
    public string FileId { get; set; }

    [DataMember(IsRequired = true)]
    public string FileName { get; set; }

    [DataMember(IsRequired = true)]
    public long DisciplineId { get; set; }
}
