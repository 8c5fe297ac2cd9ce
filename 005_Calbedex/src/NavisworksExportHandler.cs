/*
 * Exports Navisworks models for selected source files through a NavisworksExporter and keeps
 * per-file state between the ExportHandlerBase callbacks. PreValidate can stop early for flagged
 * formats and fails models whose scaled bounding box is too large. ExportFile finds the model by
 * GUID, stores an ExportState keyed by node.qck(), writes model.data and fills the export context.
 * CompleteFile and AbortFile look that state up again to write more output. The dictionary is
 * created in __n78dcd48339495bdde3d8b72d, so that method must run before ExportFile.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Autodesk.Navisworks.Api;
using Calbedex.Plugins.Core.Upload.RPC.Models;
using Calbedex.Plugins.Core.Client.Shared.Models;
using TalbeZa.Core.SharedCommands.MessageBoxCommands;
using Point3D = Autodesk.Navisworks.Api.Point3D;

public sealed class NavisworksExportHandler : ExportHandlerBase<ExportSession>
{
    private Dictionary<string, ExportState> exportStates;
    /// <summary>
    /// Matched against Path.GetExtension, which includes the dot. Contains compares exactly, so
    /// ".DWG" does not match ".dwg".
    /// </summary>
    private readonly string[] flaggedExtensions = { ".dgn", ".dwg", ".dxf", ".gltf", ".dce" };

    public NavisworksExportHandler() : base(ProgramDetector.lkl(), ProgramDetector.lkj())
    {
    }

    protected override bool TryGetInitialState(out ButtonResources.ayt errorMessage)
    {
        errorMessage = string.Empty;
        return true;
    }

    public override void __n78dcd48339495bdde3d8b72d(ExportSession appSettings)
    {
        // ExportFile, CompleteFile and AbortFile use this dictionary directly, so it has to exist
        // before they run.
        exportStates = new Dictionary<string, ExportState>();
    }

    protected override void ResetState()
    {
        // Does nothing if the dictionary has not been created yet.
        exportStates?.Clear();
    }

    protected override ExportOutcome PreValidate(ExportSession appSettings)
    {
        // If any selected file has a flagged extension and cbf.uiw returns chy.OK, validation ends
        // with REFILL_OPTIONS before the size check runs.
        if (appSettings.wpn.wvx.Any(IsFlaggedFormat))
        {
            if (cbf.uiw(string.Empty, ButtonResources.nwn.__n1458a38e15063c2d0de27b3a(), ButtonResources.nwo.__n1458a38e15063c2d0de27b3a() + " " + ButtonResources.nwr.__n1458a38e15063c2d0de27b3a(), ButtonResources.nwq.__n6ab74644c37e1c6e6b90c0ca(), ButtonResources.nwp.__n6ab74644c37e1c6e6b90c0ca()) == chy.OK)
            {
                return ExportOutcome.cjh(ExportStatus.REFILL_OPTIONS, ButtonResources.nti, false, string.Empty);
            }
        }

        foreach (var toolNode in appSettings.wpn.wvx)
        {
            var model = FindModel(appSettings, toolNode);

            if (model != null)
            {
                // The size is multiplied by tlo(), and any axis above 1,000,000 fails. For
                // example, a width of 2,500 with a factor of 1,000 gives 2,500,000. The first
                // failing file ends the loop.
                var size = model.RootItem.BoundingBox(true).Size * appSettings.tlo();
                if (size.X > 1_000_000 || size.Y > 1_000_000 || size.Z > 1_000_000)
                {
                    return ExportOutcome.cjh(ExportStatus.FAILED, ButtonResources.nzf(toolNode.FileName, size.X, size.Y, size.Z), false, toolNode.qck());
                }
            }
        }

        return base.PreValidate(appSettings);
    }

    public override ExportOutcome ExportFile(ExportContext cadMetadata, ExportSession settings, SourceFile node, ao options)
    {
        Logger.dsu("CALBEDEX EXPORT: Exporting Revit model: " + node.FileName, null);
        var exportState = new ExportState();
        // Add throws ArgumentException if the same qck() value is exported twice before
        // ResetState. The entry is stored before the model lookup, so a failed lookup still leaves
        // one behind.
        exportStates.Add(node.qck(), exportState);
        exportState.exporter = new NavisworksExporter();
        exportState.model = FindModel(settings, node);

        if (exportState.model == null)
        {
            return ExportOutcome.cjh(ExportStatus.FAILED, ButtonResources.nzq(ButtonResources.ntg, ButtonResources.nss, ButtonResources.nrq), false, node.qck());
        }

        var scenePoint = NavisworksExporter.FindGeometryItem(exportState.model.RootItem).BoundingBox().Center;
        // The geometry item's bounding-box centre is truncated toward zero, so 12.7 gives 12 and
        // -12.7 gives -12. CompleteFile reuses this offset so both files line up.
        exportState.offset = new Vector32((long)scenePoint.X, (long)scenePoint.Y, (long)scenePoint.Z);
        exportState.fileType = FormatResolver.skt(Path.GetExtension(exportState.model.SourceFileName));

        string errorMessage;
        string exportedFilePath;

        exportState.exporter.Export(
            exportState.model,
            Path.Combine(cadMetadata.wol, "model.data"),
            out exportedFilePath,
            out errorMessage,
            exportState.offset,
            settings.tlo(),
            settings.tlq(),
            exportState.fileType);

        Logger.dsu($"CALBEDEX EXPORT: Complete model {node.FileName}", null);
        var objectCount = exportState.exporter.TotalTriangles;

        // Zero triangles add nothing to the context. Success also returns null, so only a missing
        // model yields a FAILED outcome here.
        if (objectCount == 0)
        {
            return null;
        }

        var modelFile = new bjy("model.data", exportState.exporter.ElementCount, objectCount, 0, exportedFilePath);
        modelFile.kpu = true;
        cadMetadata.dje_zKFLVAY3V_ejd.Add(modelFile);
        cadMetadata.dje_z2LS62BAB_ejd = modelFile.kpt;
        cadMetadata.efs = errorMessage;
        cadMetadata.efr = objectCount;
        cadMetadata.efp = exportState.exporter.ProcessedItems;
        cadMetadata.egt(CadProgram.Navisworks);
        cadMetadata.dje_zEYN7XXTQETLC27A_ejd = node.qck();
        cadMetadata.efz = node.qck();
        return null;
    }

    public override void CompleteFile(ExportContext cadMetadata, ExportSession settings, SourceFile node, ao options)
    {
        // Only nodes for which kfd() is true get the geometry file.
        if (!node.kfd())
        {
            return;
        }

        // A node with no stored state is logged and skipped instead of throwing.
        if (!exportStates.ContainsKey(node.qck()))
        {
            Logger.dsw("CALBEDEX EXPORT: Exiting Revit model node " + node.FileName + " had no previously associated export state", null);
            return;
        }

        var exportState = exportStates[node.qck()];

        exportState.exporter.WriteGeometryFile(
            exportState.model,
            exportState.fileType,
            cadMetadata.wol,
            settings.tlo(),
            exportState.offset,
            settings.tlq());

        Logger.dsu($"CALBEDEX EXPORT: Complete exiting {node.qbw}", null);

        // The storage entry records ProcessedItems minus one, so 5 processed items give 4. Nothing
        // is added when the count is zero.
        if (exportState.exporter.ProcessedItems > 0)
        {
            cadMetadata.dje_zKFLVAY3V_ejd.Add(new akm("model.data.storage", exportState.exporter.ProcessedItems - 1));
        }
    }

    public override void AbortFile(ExportContext cadMetadata, ExportSession settings, SourceFile node)
    {
        Logger.dsu($"CALBEDEX EXPORT Start: Exiting Navisworks: {node.FileName}", null);
        // The indexer throws KeyNotFoundException if ExportFile stored no state for this node.
        exportStates[node.qck()].exporter.ExportToFolder(cadMetadata.wol);
        cadMetadata.dje_zKFLVAY3V_ejd.Add(new cbt("display.json"));
        Logger.dsu($"CALBEDEX EXPORT End: Exiting Navisworks: {node.FileName}", null);
    }

    private Model FindModel(ExportSession appSettings, SourceFile toolNode)
    {
        var lookup = new ModelLookup();
        lookup.Target = toolNode;
        // Compares each model's Guid string with qck() and returns the first match, or null if
        // none matches.
        return appSettings.tlm().Models.FirstOrDefault(lookup.MatchesGuid);
    }

    public override void OnFileStarted(ExportContext cadMetadata, ExportSession settings, SourceFile node, ao options)
    {
    }

    public override void OnFileFinished(ExportContext cadMetadata, ExportSession settings, SourceFile node, ao options)
    {
    }

    private bool IsFlaggedFormat(SourceFile node) => flaggedExtensions.Contains(Path.GetExtension(node.qci()));

    private sealed class ModelLookup
    {
        public SourceFile Target;
        internal bool MatchesGuid(Model model) => model.Guid.ToString() == Target.qck();
    }

    private sealed class ExportState
    {
        public NavisworksExporter exporter;
        public Model model;
        public Vector32 offset;
        public ConversionFormat fileType;
    }
}
