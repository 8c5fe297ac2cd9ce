using System.Collections.Generic;
using Autodesk.Navisworks.Api;

/// <summary>
/// What one export run works on: the document, the selected files, and the scale and tolerance the
/// exporter applies.
/// </summary>
public class ExportSession
{
    public sealed class FileSelection
    {
        public List<IfcFileItem> Files = new List<IfcFileItem>();
    }

    private readonly Document document;
    private readonly double scale;
    private readonly double tolerance;
    public FileSelection Selection = new FileSelection();

    public ExportSession(Document document, double scale, double tolerance)
    {
        this.document = document;
        this.scale = scale;
        this.tolerance = tolerance;
    }

    public Document GetDocument() => document;

    public double GetScale() => scale;

    public double GetTolerance() => tolerance;
}
