using System.CodeDom.Compiler;
using System.Runtime.Serialization;

internal enum NodeKind
{
    Class = 0,
    Enum = 1
}
