/// <summary>
/// A package entry that refers to a linked file (written for this project from its callers, which
/// only test an entry's type against it: LinkedFile and CadExportPackage; CadExportPackage names the
/// same type sb, its linked-layout route).
/// </summary>
internal abstract class EmbeddedFileReference : LinkedFile
{
    protected EmbeddedFileReference(string filePath) : base(filePath)
    {
    }
}
