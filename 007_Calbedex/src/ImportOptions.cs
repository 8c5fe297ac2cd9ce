/// <summary>
/// Mutable settings holder with a label, an enabled flag, a description and a title. The label,
/// flag and description use get and set methods, while the title is a property. No accessor checks
/// or copies its value.
/// </summary>
internal sealed class ImportOptions
{
    private string label;

    private bool enabled;

    private string description;

    private string title;

    public string GetLabel()
    {
        return this.label;
    }

    public void SetLabel(string value)
    {
        this.label = value;
    }

    public bool IsEnabled()
    {
        return this.enabled;
    }

    public void SetEnabled(bool value)
    {
        this.enabled = value;
    }

    public string GetDescription()
    {
        return this.description;
    }

    public void SetDescription(string value)
    {
        this.description = value;
    }

    public string Title
    {
        get
        {
            return this.title;
        }
        set
        {
            this.title = value;
        }
    }
}
