internal sealed class ValidationEventArgs : System.EventArgs
{
    public bool isValid;
    public bool hasErrors;
}
