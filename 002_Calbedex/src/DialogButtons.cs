using System.CodeDom.Compiler;
using System.Runtime.Serialization;

public enum DialogButtons
{
    OK = 0,
    OKCancel = 1,
    YesNoCancel = 3,
    YesNo = 4
}
