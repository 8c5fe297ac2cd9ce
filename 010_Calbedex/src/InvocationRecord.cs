using System.Reflection;

internal sealed class InvocationRecord
{
    public string TypeName;
    public string MethodName;
    /// <summary>
    /// Method holds the reflected member. TypeName and MethodName hold the same identity as text,
    /// so a record can be built without resolving the method first.
    /// </summary>
    public MethodBase Method;
    public object[] Arguments;
    public bool IsAsync;
}
