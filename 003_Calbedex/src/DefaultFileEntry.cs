/// <summary>
/// Entry reporting ".NoZip" as element name and "FileRef" as type name.
/// </summary>
internal sealed class DefaultFileEntry : EntryBase {
    public override string ElementName() {
        return ".NoZip";
    }

    public override string TypeName() {
        return "FileRef";
    }
}
