/// <summary>
/// Holds two strings, each read and written only through its own getter and setter, with no checks
/// or defaults beyond null.
/// </summary>
public sealed class CredentialPair
{
    private string first;

    private string second;

    public string GetFirst()
    {
        return first;
    }

    public void SetFirst(string value)
    {
        first = value;
    }

    public string GetSecond()
    {
        return second;
    }

    public void SetSecond(string value)
    {
        second = value;
    }
}
