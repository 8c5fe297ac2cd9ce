/*
 * Exports Navisworks models for upload, one file at a time, and keeps per-file state in a
 * dictionary keyed by file id. ValidateExport rejects selections with certain extensions when the
 * user confirms, and rejects models larger than 1,000,000 units on any axis after scaling.
 * BeginItem resolves the model, picks a center, exports the scene and fills the package. EndItem
 * writes geometry XML, and CleanUpItem starts the export. Both later steps read the entry
 * BeginItem stored, with the same center, scale and tolerance.
 */
using Autodesk.Navisworks.Api;
using Calbedex.Plugins.Core.Client.Shared.Models;
using Calbedex.Plugins.Core.Upload.RPC.Models;
using TalbeZa.Core.SharedCommands;
using System.Collections.Generic;
using System.Linq;

public sealed class NavisworksUploadHandler : ExportHandlerBase<ExportSession>
{
    /// <summary>
    /// This is per-file state created in BeginItem and reused by EndItem and CleanUpItem. Center
    /// and Extension must match across all three steps so that geometry lines up.
    /// </summary>
    private sealed class ModelEntry
    {
        public NavisworksSceneExporter Exporter;
        public Model Model;
        public Vector33 Center;
        public ExportScope Extension;
    }
    /// <summary>
    /// This is created in Initialize. Until then it is null, and BeginItem would fail on it.
    /// </summary>
    Dictionary<string, ModelEntry> contexts;
    private readonly string[] refillExtensions = new[] { StringResolver.ResolveString(194170986), StringResolver.ResolveString(194189642), StringResolver.ResolveString(194196063), StringResolver.ResolveString(194196050), StringResolver.ResolveString(194196037) };

    public NavisworksUploadHandler() : base(ProjectContext.GetProgramId(), ProjectContext.GetProgramVersion())
    {
    }
    protected override bool TryGetDefaultSettings(out Messages.LocalizedMessage message)
    {
        message = (Messages.LocalizedMessage)string.Empty;
        return true;
    }
    public override void Initialize(ExportSession options)
    {
        contexts = new Dictionary<string, ModelEntry>();
    }
    protected override void ResetState()
    {
        // The null-conditional call lets a reset run before Initialize without effect.
        contexts?.Clear();
    }
    protected override ExportResult ValidateExport(ExportSession options)
    {
        // The extension is compared exactly as returned by Path.GetExtension, with its leading dot
        // and case. The error is returned only when the user presses OK in the message box;
        // otherwise validation continues.
        if (options.Selection.Files.Any(_ => refillExtensions.Contains(System.IO.Path.GetExtension(_.GetFilePath()))))
        {
            var result = HTMLUtils.ShowMessageBox(string.Empty, Messages.Message194145230.Localize(), Messages.Message194145257.Localize() + StringResolver.ResolveString(194196088) + Messages.Message194144976.Localize(), Messages.Message194145060.Format(), Messages.Message194145086.Format());
            if (result == CustomMessageBoxResult.OK)
            {
                return ExportResult.CreateWithError(ExportStatus.REFILL_OPTIONS, Messages.Message194149105, false, string.Empty);
            }
        }

        // Iterate through the files to upload to check that none of them is too large in width/length/height
        foreach (var fileInfo in options.Selection.Files)
        {
            var model = GetModel(options, fileInfo);
            if (model != null)
            {
                // The bounding box is scaled by the session scale before the check. A model 2,000
                // units wide at scale 1000 therefore measures 2,000,000 and is rejected.
                var size = model.RootItem.BoundingBox(true).Size * options.GetScale();
                if (size.X > 1_000_000 || size.Y > 1_000_000 || size.Z > 1_000_000)
                {
                    return ExportResult.CreateWithError(
                        ExportStatus.FAILED,
                        Messages.CreateWithTextAndThreeDoubles(fileInfo.FileName, size.X, size.Y, size.Z),
                        false,
                        fileInfo.GetFileId());
                }
            }
        }

        return base.ValidateExport(options);
    }

    public override ExportResult BeginItem(CadExportPackage package, ExportSession options, IfcFileItem fileInfo, UploadModel uploadModel)
    {
        Logger.LogInfo(StringResolver.ResolveString(194185818) + fileInfo.FileName, null);
        var context = new ModelEntry();
        // Dictionary.Add throws if the same file id is begun twice without a ResetState in
        // between.
        contexts.Add(fileInfo.GetFileId(), context);
        context.Exporter = new NavisworksSceneExporter();
        context.Model = GetModel(options, fileInfo);
        if (context.Model == null)
        {
            return ExportResult.CreateWithError(
                ExportStatus.FAILED,
                Messages.CompositeFromArray(new Messages.IMessage[] { Messages.Message194149172, Messages.Message194148751, Messages.Message194149769 }),
                false,
                fileInfo.GetFileId());
        }

        // The translation should be centered around the model's location not (0, 0, 0) to preserve floats
        var boundingBox = NavisworksSceneExporter.FindFirstGeometryItem(context.Model.RootItem).BoundingBox();
        // The casts to long truncate the center toward zero, so a center X of 12.7 becomes 12.
        // EndItem reuses this exact value.
        context.Center = new Vector33((long)boundingBox.Center.X, (long)boundingBox.Center.Y, (long)boundingBox.Center.Z);
        context.Extension = ModeParser.ParseMode(System.IO.Path.GetExtension(context.Model.SourceFileName));
        context.Exporter.ExportModel(context.Model, System.IO.Path.Combine(package.WorkingDirectory, StringResolver.ResolveString(194180861)), out var outputPath, out var exportLabel, context.Center, options.GetScale(), options.GetTolerance(), context.Extension);
        Logger.LogInfo(StringResolver.ResolveString(194196081) + fileInfo.FileName, null);

        var fileCount = context.Exporter.PrimitiveTotal;
        // A model with no primitives leaves the package untouched. Its entry stays registered, so
        // the later steps still find it.
        if (fileCount == 0) return null;
        var html = new GridElement(StringResolver.ResolveString(194195993), context.Exporter.NodeCount, fileCount, 0d, outputPath);
        // The package takes its archive name from the grid element's path. ErrorCount is set to
        // the primitive total, PendingCount to the item count, and both sheetId and Author to the
        // file id.
        html.IsLinked = true;
        package.Items.Add(html);
        package.archiveFileName = html.FilePath;
        package.exportLabel = exportLabel;
        package.ErrorCount = fileCount;
        package.PendingCount = context.Exporter.ItemCount;
        package.SetProgramType(CadProgram.Navisworks);
        package.sheetId = fileInfo.GetFileId();
        package.Author = fileInfo.GetFileId();
        return null;
    }

    public override void EndItem(CadExportPackage package, ExportSession options, IfcFileItem fileInfo, UploadModel uploadModel)
    {
        // Disabled files are skipped before the lookup, so no missing-entry log is written for
        // them.
        if (!fileInfo.IsEnabled()) return;
        if (!contexts.ContainsKey(fileInfo.GetFileId()))
        {
            Logger.LogFatal(StringResolver.ResolveString(194195977) + fileInfo.FileName + StringResolver.ResolveString(194196011), null);
            return;
        }
        var context = contexts[fileInfo.GetFileId()];
        context.Exporter.WriteGeometryXml(context.Model, context.Extension, package.WorkingDirectory, options.GetScale(), context.Center, options.GetTolerance());

        Logger.LogInfo(StringResolver.ResolveString(194198936) + fileInfo.Id, null);
        // The writer is given ItemCount − 1, so 5 items pass 4. With no items, nothing is added.
        if (context.Exporter.ItemCount > 0)
        {
            package.Items.Add(new IndexedElementWriter(StringResolver.ResolveString(194196478), context.Exporter.ItemCount - 1));
        }
    }

    public override void CleanUpItem(CadExportPackage package, ExportSession options, IfcFileItem fileInfo)
    {
        Logger.LogInfo(StringResolver.ResolveString(194198968) + fileInfo.FileName, null);
        // The indexer throws KeyNotFoundException if BeginItem did not register this file id.
        var context = contexts[fileInfo.GetFileId()];
        context.Exporter.StartExport(package.WorkingDirectory);
        package.Items.Add(new LabeledItem(StringResolver.ResolveString(194196462)));
        Logger.LogInfo(StringResolver.ResolveString(194198869) + fileInfo.FileName, null);
    }

    /// <summary>
    /// Get the model matching the file id of the session, or null when there is none
    /// </summary>
    private Model GetModel(ExportSession options, IfcFileItem fileInfo) => options.GetDocument().Models.FirstOrDefault(model => model.Guid.ToString() == fileInfo.GetFileId());

    public override void OnBeforeItem(CadExportPackage package, ExportSession options, IfcFileItem fileInfo, UploadModel uploadModel)
    {
    }

    public override void OnAfterItem(CadExportPackage package, ExportSession options, IfcFileItem fileInfo, UploadModel uploadModel)
    {
    }
}
