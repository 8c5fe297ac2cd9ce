/// <summary>
/// Builds a FileKind from an existing one by assigning over six of its members, and adds a draft
/// flag that starts cleared and is read and set through two methods.
/// </summary>
internal sealed class NamedEntityDraft : FileKind
{
    private bool isDraft;

    public NamedEntityDraft(FileKind meta)
    {
        this.Info = meta.Info;
        this.OriginalName = meta.OriginalName;
        this.Script = meta.Script;
        this.Guid = meta.Guid;
        this.Name = meta.Name;
        this.Context = meta.Context;
        this.SetDraft(false);
    }

    public bool IsDraft()
    {
        return this.isDraft;
    }

    public void SetDraft(bool b)
    {
        this.isDraft = b;
    }
}
