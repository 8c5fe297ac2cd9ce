using System;
using System.Collections.Generic;
using System.Reflection;

internal sealed class ScriptCallRecord
{
    public string TypeName;
    public string MemberName;
    public MethodBase Method;
    public object[] Arguments;
    public bool IsStatic;
}
