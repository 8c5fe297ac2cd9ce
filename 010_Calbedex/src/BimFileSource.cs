using System.Collections.Generic;
using System.Xml.Linq;

/// <summary>
/// One model of the open document as the upload offers it (member names from the 010
/// NavisworksExporter that fills it, which UploadModel and PluginFileMapper read as wqq = FileName,
/// wqr = Metadata, khg() = ModelCenter).
/// </summary>
public sealed class BimFileSource
{
    public string Guid;
    public string Name;
    public string FileName;
    public List<XElement> Metadata = new List<XElement>();
    public Vector33 ModelCenter;
}
