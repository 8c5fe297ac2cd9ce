/// <summary>
/// Names four CAD host applications numbered from one, so the default value zero matches no member.
/// </summary>
internal enum CadApplication
{
    Revit = 1,

    ArchiCAD = 2,

    Navisworks = 3,

    Tekla = 4
}
