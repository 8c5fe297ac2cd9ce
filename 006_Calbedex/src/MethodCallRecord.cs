/*
 * Captured method call: type and method names, the reflected method, its arguments and an async
 * flag.
 */
using System.Reflection;

internal sealed class MethodCallRecord
{
    public string TypeName;
    public string MethodName;
    public MethodBase Method;
    public object[] Arguments;
    public bool IsAsync;
}
