/*
 * Holds a name, a signature, a reflected method, its arguments and an async flag for one
 * invocation.
 */
using System.Reflection;

internal sealed class ScriptInvocation
{
    public string Name;
    public string Signature;
    public MethodBase Method;
    public object[] Arguments;
    public bool IsAsync;
}
