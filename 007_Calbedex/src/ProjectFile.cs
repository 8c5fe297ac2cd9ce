/*
 * Holds the identifiers, name, discipline and checksum of one model file in a project, each kept
 * in a private field behind a plain property. All seven properties carry a DataMember attribute
 * with IsRequired set, so a data-contract payload that lacks any one of them fails to deserialize
 * rather than leaving a default value.
 */
using System.Runtime.Serialization;

/// <summary>
/// Represents a model file of a project
/// </summary>
internal sealed class ProjectFile : RequestBase<ResourceLoader>
{
    /// <summary>
    /// Only the properties below read or write these fields; no validation or normalization is
    /// applied on either side.
    /// </summary>
    private long projectId;
    private string fileId;
    private string nativeId;
    private string fileName;
    private long disciplineId;
    private string checkSum;
    private string binarySlotGuid;

    /// <summary>
    /// Setting IsRequired makes the data-contract serializer reject input where this member is
    /// absent.
    /// </summary>
    [DataMember(IsRequired = true)]
    public long ProjectId
    {
        get => this.projectId;
        set => this.projectId = value;
    }

    [DataMember(IsRequired = true)]
    public string FileId
    {
        get => this.fileId;
        set => this.fileId = value;
    }

    [DataMember(IsRequired = true)]
    public string NativeId
    {
        get => this.nativeId;
        set => this.nativeId = value;
    }

    [DataMember(IsRequired = true)]
    public string FileName
    {
        get => this.fileName;
        set => this.fileName = value;
    }

    [DataMember(IsRequired = true)]
    public long DisciplineId
    {
        get => this.disciplineId;
        set => this.disciplineId = value;
    }

    [DataMember(IsRequired = true)]
    public string CheckSum
    {
        get => this.checkSum;
        set => this.checkSum = value;
    }

    [DataMember(IsRequired = true)]
    public string BinarySlotGuid
    {
        get => this.binarySlotGuid;
        set => this.binarySlotGuid = value;
    }
}
