/// <summary>
/// Plain container for four strings: a file identifier, a warning, an error and a server error;
/// each starts null and none is checked.
/// </summary>
internal sealed class ServiceResponse
{
    private string _fileGuid;
    private string _warning;
    private string _error;
    private string _serverError;

    public string FileGuid
    {
        get { return _fileGuid; }
        set { _fileGuid = value; }
    }

    public string Warning
    {
        get { return _warning; }
        set { _warning = value; }
    }

    public string Error
    {
        get { return _error; }
        set { _error = value; }
    }

    public string ServerError
    {
        get { return _serverError; }
        set { _serverError = value; }
    }
}
