/// <summary>Written for this project from its caller (ReportModel.HasChanges): whether the file was changed.</summary>
public sealed partial class BoxFile
{
    private bool modified;

    public bool IsModified() => modified;
}
