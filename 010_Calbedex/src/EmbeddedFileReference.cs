/// <summary>
/// A package entry that refers to a linked file (LinkedFile and CadExportPackage only test an
/// entry's type against it; in CadExportPackage it picks the linked-layout route).
/// </summary>
internal abstract class EmbeddedFileReference : LinkedFile
{
    protected EmbeddedFileReference(string filePath) : base(filePath)
    {
    }
}
