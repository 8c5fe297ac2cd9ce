using System.CodeDom.Compiler;
using System.Runtime.Serialization;

internal enum BimSoftware
{
    Revit = 1,
    ArchiCAD = 2,
    Navisworks = 3,
    Tekla = 4
}
