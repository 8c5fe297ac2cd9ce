/// <summary>
/// Holds an enabled flag, a hidden flag and a label behind plain getter and setter methods with no
/// checks; both flags start false and the label starts null.
/// </summary>
internal sealed class ClashFlags
{
    private bool isEnabled;
    private bool isHidden;
    private string label;

    public bool GetIsEnabled()
    {
        return isEnabled;
    }

    public void SetIsEnabled(bool value)
    {
        isEnabled = value;
    }

    public bool GetIsHidden()
    {
        return isHidden;
    }

    public void SetIsHidden(bool value)
    {
        isHidden = value;
    }

    public string GetLabel()
    {
        return label;
    }

    public void SetLabel(string value)
    {
        label = value;
    }
}
