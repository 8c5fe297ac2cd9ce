/// <summary>
/// Source CAD programs numbered from 1; zero, the default, has no name.
/// </summary>
internal enum SourceApplication {
    Revit = 1,
    ArchiCAD = 2,
    Navisworks = 3,
    Tekla = 4,
}
