/*
 * Request data contract that names a file by identifier together with the project it belongs to.
 * Both members are marked required, so deserialization fails when either is absent.
 */
using System.Runtime.Serialization;

internal sealed class ProjectFileInfo : RequestBase<DownloadRecord>
{
    #region Fields

    private string m_fileId;
    private long m_projectId;

    #endregion

    #region Public Properties

    [DataMemberAttribute(IsRequired = true)]
    public string FileId
    {
        get
        {
            return m_fileId;
        }
        set
        {
            m_fileId = value;
        }
    }

    [DataMemberAttribute(IsRequired = true)]
    public long ProjectId
    {
        get
        {
            return m_projectId;
        }
        set
        {
            m_projectId = value;
        }
    }

    #endregion
}
