/// <summary>
/// Lists the host applications; numbering starts at 1, so default(CadApplication) matches no
/// member.
/// </summary>
internal enum CadApplication
{
    Revit = 1,
    ArchiCAD = 2,
    Navisworks = 3,
    Tekla = 4
}
