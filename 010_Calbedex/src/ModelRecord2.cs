/// <summary>
/// Holds a record's id, parent id, name, code and tag in private fields; Name is a property, while
/// the other four use Get/Set method pairs, and none of them validates its value.
/// </summary>
public sealed class ModelRecord2
{
    public long GetId() => this.id;
    public void SetId(long value) => this.id = value;

    public long GetParentId() => this.parentId;
    public void SetParentId(long value) => this.parentId = value;

    public string Name { get => this.name; set => this.name = value; }

    public string GetCode() => code;
    public void SetCode(string value) => this.code = value;

    public string GetTag() => this.tag;
    public void SetTag(string value) => this.tag = value;

    long id;
    long parentId;
    string name;
    string code;
    string tag;
}
