/// <summary>
/// Holds a file entry's name, enabled flag, optional length and description; Name is a property,
/// while the other three use get/set method pairs that store values unchecked.
/// </summary>
public sealed class FileEntry2 {
    private string name;
    private bool enabled;
    private long? length;
    private string description;

    public string Name {
        get {
            return name;
        }
        set {
            name = value;
        }
    }

    public bool GetEnabled() {
        return enabled;
    }

    public void SetEnabled(bool value) {
        enabled = value;
    }

    public long? GetLength() {
        return length;
    }

    public void SetLength(long? value) {
        length = value;
    }

    public string GetDescription() {
        return description;
    }

    public void SetDescription(string value) {
        description = value;
    }
}
