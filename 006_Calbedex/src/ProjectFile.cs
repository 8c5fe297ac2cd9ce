/*
 * Data contract that links a file, by id and name, to a project and a discipline for
 * serialization.
 */
using System.Runtime.Serialization;

internal sealed class ProjectFile : DataContractBase<FileRecord>
{
    private long projectId;
    private string fileId;
    private string fileName;
    private long disciplineId;

    /// <summary>
    /// With IsRequired, DataContractSerializer rejects input where this member is missing; the
    /// other three members are marked the same way.
    /// </summary>
    [DataMember(IsRequired = true)]
    public long ProjectId
    {
        get { return projectId; }
        set { projectId = value; }
    }

    [DataMember(IsRequired = true)]
    public string FileId
    {
        get { return fileId; }
        set { fileId = value; }
    }

    [DataMember(IsRequired = true)]
    public string FileName
    {
        get { return fileName; }
        set { fileName = value; }
    }

    [DataMember(IsRequired = true)]
    public long DisciplineId
    {
        get { return disciplineId; }
        set { disciplineId = value; }
    }
}
