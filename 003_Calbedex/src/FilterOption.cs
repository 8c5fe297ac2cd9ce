internal sealed class FilterOption
{
    public string name;
    public string hint;
    public bool isRequired;
    public bool isHidden;
}
