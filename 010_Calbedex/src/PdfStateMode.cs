/// <summary>
/// The PurePdfState setting (written for this project from its callers: LinkedFile tests Hybrid and
/// Pure, CadExportPackage tests the value 2 for pure mode).
/// </summary>
internal enum PdfStateMode
{
    Off,
    Hybrid,
    Pure
}
