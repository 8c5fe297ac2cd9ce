/// <summary>
/// Error-reporting settings made of a callback that takes a message and an exception, an optional
/// verbose flag and an endpoint.
/// </summary>
public struct ErrorReporter
{
    public System.Action<string, System.Exception> OnError;

    public System.Nullable<bool> Verbose;

    public System.Uri Endpoint;
}
