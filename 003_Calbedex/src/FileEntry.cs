/// <summary>
/// Base for file references that serialize to XML in three shapes: ToXml names the element by
/// ElementName, ToXmlAlternate by AltTypeName, and ToXmlWithValue by TypeName, with a file name and
/// Guid. Linked entries replace the Name attribute with a runtime placeholder and carry only the
/// bare file name.
/// </summary>
public abstract class FileEntry {
    public string FilePath;
    public bool IsLinked;
    private readonly string typeName;
    private readonly string altTypeName;

    public abstract string ElementName();

    protected FileEntry(string fileName) {
        FilePath = fileName;
    }

    public virtual string TypeName() {
        return typeName;
    }

    public virtual string AltTypeName() {
        return altTypeName;
    }

    public virtual System.Xml.Linq.XElement ToXml(Vector3 _) {
        var element = new System.Xml.Linq.XElement(ElementName());
        // The overlap case holds only when the feature flag is on and the runtime type is exactly
        // EmbeddedFileEntry; it switches off the PDF rule below.
        bool isTemporaryOverlap = FeatureFlags.glw() && GetType() != typeof(ExternalFileEntry) && GetType() == typeof(EmbeddedFileEntry);
        var currentSubmission = (PurePdfMode)ConfigReader.jth(Calbedex.Plugins.Core.Config.PluginConfigKey.PurePdfState);
        // Under Forced or Enabled PDF mode an unlinked "a.pdf" also gets the placeholder, while in
        // other modes it keeps "a.pdf"; the extension test is case-sensitive, so "a.PDF" keeps its
        // path.
        bool bothConditionsMet = (currentSubmission == PurePdfMode.Forced || currentSubmission == PurePdfMode.Enabled) && !isTemporaryOverlap;
        if (bothConditionsMet) {
            bool isPdfExtension = IsLinked || System.IO.Path.GetExtension(FilePath) == ".pdf";
            element.SetAttributeValue("Name", isPdfExtension ? ".generatedatruntime" : FilePath);
        } else
            element.SetAttributeValue("Name", IsLinked ? ".generatedatruntime" : FilePath);

        if (IsLinked)
            element.SetAttributeValue("FileName", System.IO.Path.GetFileName(FilePath));

        return element;
    }

    public virtual System.Xml.Linq.XElement ToXmlAlternate(Vector3 _) {
        var element = new System.Xml.Linq.XElement(AltTypeName());
        element.SetAttributeValue("Name", IsLinked ? ".generatedatruntime" : FilePath);

        // Linked ".scorm" entries get the placeholder name but no FileName attribute.
        if (IsLinked && AltTypeName() != ".scorm")
            element.SetAttributeValue("FileName", System.IO.Path.GetFileName(FilePath));
        return element;
    }

    public virtual System.Xml.Linq.XElement ToXmlWithValue(string guid) {
        var resultElement = new System.Xml.Linq.XElement(TypeName());
        resultElement.SetAttributeValue("FileName", System.IO.Path.GetFileName(FilePath));
        resultElement.SetAttributeValue("Guid", guid);
        return resultElement;
    }
}
