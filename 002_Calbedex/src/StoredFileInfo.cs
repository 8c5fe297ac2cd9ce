/// <summary>
/// Holds a stored file's name, raw bytes, path, checksum, revision, size, index, description and
/// owner as plain settable properties, with nothing tying them together: Size and Checksum are not
/// computed from Data. The locked flag is read and written through GetLocked and SetLocked instead
/// of a property.
/// </summary>
public sealed class StoredFileInfo
{
    private string _name; 
    private byte[] _data;
    private string _path;
    private string _checksum;
    private int _revision;
    private int _size;
    private bool _locked;
    private int _index;
    private string _description;
    private OwnerRecord _owner;

    public string Name { get => _name; set => _name = value; }

    public byte[] Data { get => _data; set => _data = value; }

    public string Path { get => _path; set => _path = value; }

    public string Checksum { get => _checksum; set => _checksum = value; }

    public int Revision { get => _revision; set => _revision = value; }

    public int Size { get => _size; set => _size = value; }

    public bool GetLocked()
    {
        return _locked;
    }

    public void SetLocked(bool locked)
    {
        _locked = locked;
    }

    public int Index { get => _index; set => _index = value; }

    public string Description { get => _description; set => _description = value; }

    public OwnerRecord Owner { get => _owner; set => _owner = value; }
}
