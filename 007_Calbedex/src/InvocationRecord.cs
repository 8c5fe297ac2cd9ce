/// <summary>
/// Captured call holding class and method names, the reflected method, the arguments and a handled
/// flag.
/// </summary>
internal sealed class InvocationRecord
{
    public string ClassName;

    public string MethodName;

    public System.Reflection.MethodBase Method;

    public object[] Arguments;

    public bool IsHandled;
}
