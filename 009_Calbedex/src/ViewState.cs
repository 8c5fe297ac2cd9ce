/// <summary>
/// Holds three independent flags, read-only, dirty and locked, through get and set method pairs,
/// plus an active ayk document property; setters store values without checks.
/// </summary>
public sealed class ViewState
{
    private bool readOnly;

    private bool dirty;

    private bool locked;

    private ayk activeDocument;

    public ayk ActiveDocument
    {
        get => activeDocument;
        set => activeDocument = value;
    }

    public bool GetReadOnly() => readOnly;

    public void SetReadOnly(bool value) => readOnly = value;

    public bool GetDirty() => dirty;

    public void SetDirty(bool value) => dirty = value;

    public bool GetLocked() => locked;

    public void SetLocked(bool value) => locked = value;
}
