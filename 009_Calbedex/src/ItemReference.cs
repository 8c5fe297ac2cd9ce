/// <summary>
/// Holds an item's numeric id, through get and set methods, plus its name.
/// </summary>
public sealed class ItemReference
{
    private long id;
    private string name;

    public long GetId() => id;

    public void SetId(long id) => this.id = id;

    public string Name
    {
        get => name;
        set => name = value;
    }
}
