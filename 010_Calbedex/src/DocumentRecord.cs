/// <summary>
/// Plain data holder for a document's name, description, optional amount, code, reference and
/// owner. Apart from Name, each field is read and written only through its Get/Set pair, and every
/// value, null included, is stored as given without checks.
/// </summary>
public sealed class DocumentRecord
{
    private string _description;
    private double? _amount;
    private string _code;
    private string _reference;
    private OwnerRecord _owner;

    public string Name { get; set; }

    public string GetDescription() { return _description; }
    public void SetDescription(string value) { _description = value; }

    public double? GetAmount() { return _amount; }
    public void SetAmount(double? value) { _amount = value; }

    public string GetCode() { return _code; }
    public void SetCode(string value) { _code = value; }

    public string GetReference() { return _reference; }
    public void SetReference(string value) { _reference = value; }

    public OwnerRecord GetOwner() { return _owner; }
    public void SetOwner(OwnerRecord value) { _owner = value; }
}
