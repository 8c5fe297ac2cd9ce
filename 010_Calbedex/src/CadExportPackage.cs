/*
 * Collects a CAD project's items and settings in a private working directory and packs them into
 * zip archives along with XML descriptions. The constructor claims a new directory. Callers then
 * fill the public fields and place each item's file under WorkingDirectory, because the export
 * steps read those files by their relative FilePath. ExportPackage picks one of three routes; each
 * route saves its XML into the working directory before archiving it. Dispose deletes the working
 * directory together with the full route's archive.
 */
using System;
using ZipWriter = ArchiveWriter;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using System.IO;
using System.Globalization;
using Calbedex.Plugins.Core.Config;
using Calbedex.Plugins.Core.Client.Shared.Models;
using Calbedex.Plugins.Core.Validation.VersionValidation;

public sealed class CadExportPackage : IDisposable
{
    private string workingDirectory;
    private bool fallbackMode;
    private bool compressed;
    private string packageName;
    public string ProjectName;
    public Vector33 Origin;
    public double Rotation;
    public Vector33 Offset;
    public List<ChartLabel> Layers;
    /// <summary>
    /// These three counters are only changed by the linked route, which resets all of them to 0.
    /// </summary>
    public int PendingCount;
    public int SkippedCount;
    public int ErrorCount;
    public string exportLabel;
    public bool IsDraft;
    public string tempArchivePath;
    private bool disposed;
    public string tempListingPath;
    public string sourceLabel;
    public string targetLabel;
    public string archiveFileName;
    public ProjectInfo3 Metadata;
    public string ProjectCode;
    public string sheetId;
    public string Author;
    public string fileTitle;
    /// <summary>
    /// Each entry's FilePath is relative to WorkingDirectory and is used both as the source file
    /// and as the archive entry name.
    /// </summary>
    public List<LinkedFile> Items = new List<LinkedFile>();
    /// <summary>
    /// Starts from a resolved string and is written only into the index XML.
    /// </summary>
    public string Guid = StringResolver.ResolveString(194122079);
    public List<XElement> ExtraElements = new List<XElement>();

    public CadExportPackage(string absPath)
    {
        construct(absPath);
    }

    /// <summary>
    /// The temp file that was just created is deleted, so construct finds no existing path and
    /// creates a directory with that unique name.
    /// </summary>
    public CadExportPackage()
    {
        var absPath = TempPaths.GetTempFileName();
        File.Delete(absPath);
        construct(absPath);
    }

    public string WorkingDirectory
    {
        get
        {
            return workingDirectory;
        }
        private set
        {
            workingDirectory = value;
        }
    }

    public bool GetFallbackMode()
    {
        return fallbackMode;
    }

    public void SetFallbackMode(bool fallbackMode)
    {
        this.fallbackMode = fallbackMode;
    }

    public bool GetCompressed()
    {
        return compressed;
    }

    public void SetCompressed(bool compressed)
    {
        this.compressed = compressed;
    }

    public string GetPackageName()
    {
        return packageName;
    }

    private void SetPackageName(string packageName)
    {
        this.packageName = packageName;
    }

    /// <summary>
    /// Throws if the path already exists as a file or a directory. Each package therefore owns a
    /// new directory, which Dispose can delete recursively without touching anything it did not
    /// create.
    /// </summary>
    private void construct(string root)
    {
        if (File.Exists(root))
        {
            throw new Exception(StringResolver.ResolveString(194165123));
        }

        if (Directory.Exists(root))
        {
            throw new Exception(StringResolver.ResolveString(194165079));
        }

        Directory.CreateDirectory(root);
        WorkingDirectory = root;
    }

    /// <summary>
    /// Only the first linked item decides the route: type EmbeddedFileReference takes the linked layout, type
    /// GridElement or fallback mode takes the indexed layout, and anything else, including no
    /// linked item, takes the full layout.
    /// </summary>
    public void ExportPackage(CADVersion version, string programVersion)
    {
        var linked = Items.Find(x => x.IsLinked);
        if (linked is EmbeddedFileReference)
        {
            ExportLinkedPackage(version, programVersion);
            return;
        }
        if (linked is GridElement || GetFallbackMode())
        {
            ExportIndexedPackage(version, programVersion);
            return;
        }
        ExportFullPackage(version, programVersion);
    }

    private void ExportFullPackage(CADVersion version, string programVersion)
    {
        WriteModelXml(version, programVersion);
        // The full route's archive is placed in the temp folder, outside WorkingDirectory, which
        // is why Dispose deletes tempArchivePath separately. The placeholder file is removed first
        // so the writer starts from an empty path.
        tempArchivePath = TempPaths.GetTempFileName();
        File.Delete(tempArchivePath);
        var storage = new ZipWriter(tempArchivePath, true);
        // Linked items are described in the model XML but their files are not put into this
        // archive.
        foreach (var entry in Items.Where(x => !x.IsLinked))
        {
            var path = entry.FilePath;
            // The type test uses the exact runtime type, so subclasses of LabelMarker do not
            // count. It also only applies in the cloud environment.
            var isLabel = FeatureFlags.IsCloudEnvironment() && entry.GetType() != typeof(EmbeddedFileReference) && entry.GetType() == typeof(LabelMarker);
            var skipPdf = ConfigStore.GetValue(PluginConfigKey.PurePdfState) == 2 && !isLabel;
            // A file is left out only when its extension matches the resolved one and skipPdf
            // holds. When the config value is 2, every matching item except a cloud LabelMarker is
            // dropped.
            if (!(Path.GetExtension(path) == StringResolver.ResolveString(194166674) && skipPdf))
            {
                storage.WriteFile(Path.Combine(WorkingDirectory, path), path);
            }
        }
        // The model XML saved by WriteModelXml is added last, under its own file name.
        storage.WriteFile(Path.Combine(WorkingDirectory, StringResolver.ResolveString(194165088)), StringResolver.ResolveString(194165088));
        storage.Flush();
    }

    private void ExportLinkedPackage(CADVersion version, string programVersion)
    {
        WriteLinkedModelXml(version, programVersion);
        // This archive and the nested one get random names inside WorkingDirectory, so deleting
        // the directory in Dispose removes them too.
        tempArchivePath = Path.ChangeExtension(Path.Combine(WorkingDirectory, Path.GetRandomFileName()), StringResolver.ResolveString(194165011));
        var storage = new ZipWriter(tempArchivePath, true);
        // Find returns null when no item has the main file path; the main file is then skipped,
        // as in the indexed route.
        var main = Items.Find(x => x.FilePath == StringResolver.ResolveString(194165137));
        if (main != null)
        {
            storage.WriteFile(Path.Combine(WorkingDirectory, main.FilePath), main.FilePath);
        }
        storage.WriteFile(Path.Combine(WorkingDirectory, StringResolver.ResolveString(194165088)), StringResolver.ResolveString(194165088));
        // The nested archive takes every item that is not a NamedItem, including linked items.
        // Only its file name is kept in archiveFileName, not its full path.
        var nestedPath = Path.ChangeExtension(Path.Combine(WorkingDirectory, Path.GetRandomFileName()), StringResolver.ResolveString(194164997));
        var storage2 = new ZipWriter(nestedPath, true);
        foreach (var entry in Items.Where(x => !(x is NamedItem)))
        {
            storage2.WriteFile(Path.Combine(WorkingDirectory, entry.FilePath), entry.FilePath);
        }
        storage2.Flush();
        archiveFileName = Path.GetFileName(nestedPath);
        ErrorCount = 0;
        PendingCount = 0;
        SkippedCount = 0;
        storage.Flush();
    }

    private void ExportIndexedPackage(CADVersion version, string programVersion)
    {
        // The sections XML only describes linked items and the main file; the remaining files are
        // listed by WriteIndexXml further down.
        WriteSectionsXml(version, programVersion);
        tempArchivePath = Path.ChangeExtension(Path.Combine(WorkingDirectory, Path.GetRandomFileName()), StringResolver.ResolveString(194165011));
        var storage = new ZipWriter(tempArchivePath, true);
        var main = Items.Find(x => x.FilePath == StringResolver.ResolveString(194165137));
        if (main != null)
        {
            storage.WriteFile(Path.Combine(WorkingDirectory, main.FilePath), main.FilePath);
        }
        // The sections XML is saved under its own file name but stored in the archive under the
        // entry name the other routes use for the model XML.
        storage.WriteFile(Path.Combine(WorkingDirectory, StringResolver.ResolveString(194165050)), StringResolver.ResolveString(194165088));
        storage.Flush();
        // The index step runs after the first archive is flushed. It opens and hashes each item
        // file, so those files must still be present in WorkingDirectory.
        WriteIndexXml();
        // The listing archive is also created inside WorkingDirectory; Dispose does not delete it
        // by path but removes it together with the directory.
        tempListingPath = Path.ChangeExtension(Path.Combine(WorkingDirectory, Path.GetRandomFileName()), StringResolver.ResolveString(194165025));
        var storage2 = new ZipWriter(tempListingPath, true);
        // The index XML is stored under the same shared entry name, so each archive has exactly
        // one description entry under that name.
        storage2.WriteFile(Path.Combine(WorkingDirectory, StringResolver.ResolveString(194164944)), StringResolver.ResolveString(194165088));
        foreach (var entry in Items.Where(x => !(x is NamedItem)))
        {
            storage2.WriteFile(Path.Combine(WorkingDirectory, entry.FilePath), entry.FilePath);
        }
        storage2.Flush();
        archiveFileName = Path.GetFileName(tempListingPath);
    }

    /// <summary>
    /// ArchiCad gets its own name and every other program falls back to the default. The linked and
    /// sections writers always write that default name directly.
    /// </summary>
    private static string GetProgramName(CadProgram program)
    {
        switch (program)
        {
            case CadProgram.ArchiCad:
                return StringResolver.ResolveString(194152547);
            default:
                return StringResolver.ResolveString(194124044);
        }
    }

    private void WriteModelXml(CADVersion version, string programVersion)
    {
        // All four XML writers use the same declaration built from three resolved strings.
        var storage = new XDocument(new XDeclaration(StringResolver.ResolveString(194164980), StringResolver.ResolveString(194164974), StringResolver.ResolveString(194164962)));
        var transform = new XElement(StringResolver.ResolveString(194165011));
        storage.Add(transform);
        // Character 31 is a control character that XML 1.0 does not allow, so it is replaced with
        // a space (32) before the name is written.
        transform.SetAttributeValue(StringResolver.ResolveString(194164884), ProjectName.Replace((char) 31, (char) 32));
        transform.SetAttributeValue(StringResolver.ResolveString(194123649), fileTitle);
        // The written origin is Origin minus Offset rotated by Rotation. For example, with Origin
        // (10,0,0), Offset (1,0,0) and a rotation that maps x to y, the result is (10,-1,0),
        // provided RotationY and TransformPoint behave as rotation and transform.
        var minBox = Origin - Matrix4.RotationY(Rotation).TransformPoint(Offset);
        transform.SetAttributeValue(StringResolver.ResolveString(194166325), minBox.Format(StringResolver.ResolveString(194164870)));
        // Invariant culture keeps the decimal separator fixed whatever the machine's locale is.
        transform.SetAttributeValue(StringResolver.ResolveString(194118704), Rotation.ToString(StringResolver.ResolveString(194164923), CultureInfo.InvariantCulture));
        var program = GetProgramName(version.ProgramType);
        transform.SetAttributeValue(StringResolver.ResolveString(194164906), program);
        // The element name is the lower-cased program enum name, and the same text is used as the
        // attribute that holds the major version.
        var model = new XElement(version.ProgramType.ToString().ToLower());
        model.SetAttributeValue(StringResolver.ResolveString(194128685), programVersion);
        model.SetAttributeValue(version.ProgramType.ToString().ToLower(), version.MajorVersion);
        // Build and language attributes are left out entirely when the value is null, empty or
        // whitespace.
        if (!string.IsNullOrWhiteSpace(version.BuildVersion))
        {
            model.SetAttributeValue(StringResolver.ResolveString(194164826), version.BuildVersion);
        }
        if (!string.IsNullOrWhiteSpace(version.Language))
        {
            model.SetAttributeValue(StringResolver.ResolveString(194164805), version.Language);
        }
        // LINQ to XML adds a copy of an element that already has a parent, so elements reused in
        // an earlier export are cloned and not moved.
        foreach (var extension in ExtraElements)
        {
            model.Add(extension);
        }
        model.SetAttributeValue(StringResolver.ResolveString(194164852), Offset.Format(StringResolver.ResolveString(194164870)));
        transform.Add(model);
        // Layers may be null; in that case no layer elements are written.
        if (Layers != null)
        {
            foreach (var entry in Layers)
            {
                var layer = new XElement(StringResolver.ResolveString(194164761));
                transform.Add(layer);
                layer.SetAttributeValue(StringResolver.ResolveString(194120453), entry.Name.Replace((char) 31, (char) 32));
                layer.SetAttributeValue(StringResolver.ResolveString(194164749), entry.IsEnabled().ToString());
                layer.SetAttributeValue(StringResolver.ResolveString(194166366), entry.GetCaption());
                // Each layer's weight is written relative to Origin.Y. For example, a weight of
                // 12.5 with Origin.Y of 2 is written as "10.5" in invariant culture.
                layer.SetAttributeValue(StringResolver.ResolveString(194164737), (entry.GetWeight() - Origin.Y).ToString(CultureInfo.InvariantCulture));
            }
        }
        // Every item, linked or not, is written in full form relative to Offset.
        foreach (var entry in Items)
        {
            transform.Add(entry.ToXElementFull(Offset));
        }
        storage.Save(Path.Combine(WorkingDirectory, StringResolver.ResolveString(194165088)));
    }

    private void WriteLinkedModelXml(CADVersion version, string programVersion)
    {
        var storage = new XDocument(new XDeclaration(StringResolver.ResolveString(194164980), StringResolver.ResolveString(194164974), StringResolver.ResolveString(194164962)));
        var transform = new XElement(StringResolver.ResolveString(194165011));
        storage.Add(transform);
        transform.SetAttributeValue(StringResolver.ResolveString(194164884), ProjectName.Replace((char) 31, (char) 32));
        transform.SetAttributeValue(StringResolver.ResolveString(194123649), fileTitle);
        // The linked model ignores Origin and Rotation: it writes a zero vector through its
        // ToString and a fixed rotation string. It is the only writer that records IsDraft.
        transform.SetAttributeValue(StringResolver.ResolveString(194166325), Vector33.Zero());
        transform.SetAttributeValue(StringResolver.ResolveString(194118704), StringResolver.ResolveString(194124102));
        transform.SetAttributeValue(StringResolver.ResolveString(194164906), StringResolver.ResolveString(194124044));
        transform.SetAttributeValue(StringResolver.ResolveString(194164785), IsDraft);
        var model = new XElement(version.ProgramType.ToString().ToLower());
        model.SetAttributeValue(StringResolver.ResolveString(194128685), programVersion);
        model.SetAttributeValue(version.ProgramType.ToString().ToLower(), version.MajorVersion);
        if (!string.IsNullOrWhiteSpace(version.BuildVersion))
        {
            model.SetAttributeValue(StringResolver.ResolveString(194164826), version.BuildVersion);
        }
        if (!string.IsNullOrWhiteSpace(version.Language))
        {
            model.SetAttributeValue(StringResolver.ResolveString(194164805), version.Language);
        }
        foreach (var extension in ExtraElements)
        {
            model.Add(extension);
        }
        model.SetAttributeValue(StringResolver.ResolveString(194164852), Offset.Format(StringResolver.ResolveString(194164870)));
        transform.Add(model);
        foreach (var entry in Items)
        {
            transform.Add(entry.ToXElementFull(Offset));
        }
        storage.Save(Path.Combine(WorkingDirectory, StringResolver.ResolveString(194165088)));
    }

    private void WriteSectionsXml(CADVersion version, string programVersion)
    {
        var storage = new XDocument(new XDeclaration(StringResolver.ResolveString(194164980), StringResolver.ResolveString(194164974), StringResolver.ResolveString(194164962)));
        var transform = new XElement(StringResolver.ResolveString(194165011));
        storage.Add(transform);
        transform.SetAttributeValue(StringResolver.ResolveString(194164884), ProjectName.Replace((char) 31, (char) 32));
        transform.SetAttributeValue(StringResolver.ResolveString(194164906), StringResolver.ResolveString(194124044));
        transform.SetAttributeValue(StringResolver.ResolveString(194123649), fileTitle);
        var model = new XElement(version.ProgramType.ToString().ToLower());
        model.SetAttributeValue(StringResolver.ResolveString(194128685), programVersion);
        model.SetAttributeValue(version.ProgramType.ToString().ToLower(), version.MajorVersion);
        // sheetId appears in the model element only in this sections XML; WriteIndexXml writes it
        // again on its own element.
        model.SetAttributeValue(StringResolver.ResolveString(194165720), sheetId);
        if (!string.IsNullOrWhiteSpace(version.BuildVersion))
        {
            model.SetAttributeValue(StringResolver.ResolveString(194164826), version.BuildVersion);
        }
        if (!string.IsNullOrWhiteSpace(version.Language))
        {
            model.SetAttributeValue(StringResolver.ResolveString(194164805), version.Language);
        }
        foreach (var extension in ExtraElements)
        {
            model.Add(extension);
        }
        model.SetAttributeValue(StringResolver.ResolveString(194164852), Offset.Format(StringResolver.ResolveString(194164870)));
        transform.Add(model);
        // Only linked items and the item at the main file path are listed here, in short form.
        var cached = Items.Where(x => x.IsLinked || x.FilePath == StringResolver.ResolveString(194165137));
        foreach (var entry in cached)
        {
            transform.Add(entry.ToXElementShort(Offset));
        }
        // Saved under a file name different from the model XML, which keeps it apart from the
        // index XML that is written later to the same folder.
        storage.Save(Path.Combine(WorkingDirectory, StringResolver.ResolveString(194165050)));
    }

    private void WriteIndexXml()
    {
        var storage = new XDocument(new XDeclaration(StringResolver.ResolveString(194164980), StringResolver.ResolveString(194164974), StringResolver.ResolveString(194164962)));
        var transform = new XElement(StringResolver.ResolveString(194165715));
        transform.SetAttributeValue(StringResolver.ResolveString(194165720), fileTitle);
        // Uses the same origin calculation as WriteModelXml, so both descriptions agree on
        // placement.
        var minBox = Origin - Matrix4.RotationY(Rotation).TransformPoint(Offset);
        transform.SetAttributeValue(StringResolver.ResolveString(194166325), minBox.Format(StringResolver.ResolveString(194164870)));
        transform.SetAttributeValue(StringResolver.ResolveString(194118704), Rotation.ToString(StringResolver.ResolveString(194164923), CultureInfo.InvariantCulture));
        transform.SetAttributeValue(StringResolver.ResolveString(194122178), Guid);
        storage.Add(transform);
        var extension = new XElement(StringResolver.ResolveString(194165698));
        extension.SetAttributeValue(StringResolver.ResolveString(194131313), ProjectName.Replace((char) 31, (char) 32));
        extension.SetAttributeValue(StringResolver.ResolveString(194135062), GetPackageName());
        extension.SetAttributeValue(StringResolver.ResolveString(194165720), sheetId);
        extension.SetAttributeValue(StringResolver.ResolveString(194164906), StringResolver.ResolveString(194124044));
        transform.Add(extension);
        // Each non-NamedItem file is opened, hashed and closed in turn. A missing file throws
        // while the index is being built, and the export stops before the listing archive exists.
        var files = Items.Where(x => !(x is NamedItem));
        foreach (var entry in files)
        {
            using (var file = File.OpenRead(Path.Combine(WorkingDirectory, entry.FilePath)))
            {
                var hash = ComputeFileHash(file);
                transform.Add(entry.ToReferenceElement(hash));
            }
        }
        // The layers container is only added when at least one layer exists, so an empty list
        // leaves no empty element.
        if (Layers != null && Layers.Count > 0)
        {
            var storage2 = new XElement(StringResolver.ResolveString(194165751));
            foreach (var entry in Layers)
            {
                var layer = new XElement(StringResolver.ResolveString(194165732));
                layer.SetAttributeValue(StringResolver.ResolveString(194120453), entry.Name.Replace((char) 31, (char) 32));
                layer.SetAttributeValue(StringResolver.ResolveString(194165720), entry.GetCaption());
                layer.SetAttributeValue(StringResolver.ResolveString(194164737), (entry.GetWeight() - Origin.Y).ToString(CultureInfo.InvariantCulture));
                storage2.Add(layer);
            }
            transform.Add(storage2);
        }
        storage.Save(Path.Combine(WorkingDirectory, StringResolver.ResolveString(194164944)));
    }

    /// <summary>
    /// Reads the stream from its current position. For a freshly opened file that is the start of
    /// the file. The Base64 MD5 is prefixed with a resolved string, and the combined text is hashed
    /// again to form the reference value.
    /// </summary>
    private static string ComputeFileHash(FileStream stream)
    {
        var prefix = StringResolver.ResolveString(194165656);
        return HashUtility.ComputeUrlSafeHash(prefix + HashUtility.ComputeMd5Base64(stream));
    }

    public void Dispose()
    {
        Dispose3(true);
        GC.SuppressFinalize(this);
    }

    /// <summary>
    /// The disposed flag makes the call idempotent. Any exception while deleting is swallowed, and
    /// the package is still marked disposed, so leftover files are never retried.
    /// </summary>
    protected void Dispose3(bool t)
    {
        if (disposed)
        {
            return;
        }

        try
        {
            // Deleting the directory recursively also removes the linked and indexed archives that
            // live inside it.
            if (Directory.Exists(WorkingDirectory))
            {
                Directory.Delete(WorkingDirectory, true);
            }

            if (tempArchivePath != null &&
                File.Exists(tempArchivePath))
            {
                File.Delete(tempArchivePath);
            }
        }
        catch (Exception)
        {
            // ignored
        }

        disposed = true;
    }

    /// <summary>
    /// The enum name becomes the package name that WriteIndexXml writes into the index.
    /// </summary>
    public void SetProgramType(CadProgram program)
    {
        SetPackageName(program.ToString());
    }

    /// <summary>
    /// Stores a fixed resolved name in place of a program enum name.
    /// </summary>
    public void SetUnknownProgram()
    {
        SetPackageName(StringResolver.ResolveString(194165639));
    }
}
