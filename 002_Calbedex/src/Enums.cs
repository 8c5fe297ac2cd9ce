using System.CodeDom.Compiler;
using System.Runtime.Serialization;


public enum ScanKind
{
    Unknown = -1,
    Invalid = 0,
    PointCloud = 1,
    Image360 = 2,
    Image2D = 3
}

public enum MessageIcon
{
    None = 0,
    Error = 16,
    Hand = 16,
    Stop = 16,
    Question = 32,
    Exclamation = 48,
    Warning = 48,
    Asterisk = 64,
    Information = 64
}

internal enum BimSoftware
{
    Revit = 1,
    ArchiCAD = 2,
    Navisworks = 3,
    Tekla = 4
}

[GeneratedCode("NJsonSchema", "14.0.2.0 (NJsonSchema v11.0.0.0 (Newtonsoft.Json v13.0.0.0))")]
internal enum BuildRole
{
    [EnumMember(Value = "Build_Admin")]
    Build_Admin = 0,
    [EnumMember(Value = "Build_Service")]
    Build_Service = 1
}

internal enum NodeKind
{
    Class = 0,
    Enum = 1
}

public enum DialogButtons
{
    OK = 0,
    OKCancel = 1,
    YesNoCancel = 3,
    YesNo = 4
}

public enum ExportKind
{
    RoomExport = 1
}
