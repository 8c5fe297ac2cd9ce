/// <summary>
/// The PurePdfState setting (LinkedFile tests Hybrid and Pure, CadExportPackage tests the value 2
/// for pure mode).
/// </summary>
internal enum PdfStateMode
{
    Off,
    Hybrid,
    Pure
}
