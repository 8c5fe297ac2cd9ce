using System.Collections.Generic;
using Calbedex.Plugins.Core.Upload.RPC.Models;

/// <summary>
/// Base of the CAD export handlers (NavisworksUploadHandler). Export runs the steps for each
/// selected file: Initialize, ValidateExport, then per file OnBeforeItem, BeginItem, EndItem,
/// CleanUpItem and OnAfterItem, each file into its own CadExportPackage. A step that returns a
/// result (not null) ends the export with that result.
/// </summary>
public abstract class ExportHandlerBase<TSession> where TSession : ExportSession
{
    protected readonly string ProgramId;
    protected readonly string ProgramVersion;

    protected ExportHandlerBase(string programId, string programVersion)
    {
        ProgramId = programId;
        ProgramVersion = programVersion;
    }

    protected abstract bool TryGetDefaultSettings(out Messages.LocalizedMessage message);

    public abstract void Initialize(TSession options);

    protected abstract void ResetState();

    protected virtual ExportResult ValidateExport(TSession options)
    {
        if (!TryGetDefaultSettings(out var message))
        {
            return ExportResult.CreateWithError(ExportStatus.FAILED, message, false, string.Empty);
        }
        return null;
    }

    public abstract ExportResult BeginItem(CadExportPackage package, TSession options, IfcFileItem fileInfo, UploadModel uploadModel);

    public abstract void EndItem(CadExportPackage package, TSession options, IfcFileItem fileInfo, UploadModel uploadModel);

    public abstract void CleanUpItem(CadExportPackage package, TSession options, IfcFileItem fileInfo);

    public abstract void OnBeforeItem(CadExportPackage package, TSession options, IfcFileItem fileInfo, UploadModel uploadModel);

    public abstract void OnAfterItem(CadExportPackage package, TSession options, IfcFileItem fileInfo, UploadModel uploadModel);

    /// <summary>
    /// Exports every selected file into a new package added to packages; returns null when all
    /// steps passed, else the first failing result.
    /// </summary>
    public ExportResult Export(TSession options, UploadModel uploadModel, List<CadExportPackage> packages)
    {
        ResetState();
        Initialize(options);
        var result = ValidateExport(options);
        if (result != null)
        {
            return result;
        }
        foreach (var fileInfo in options.Selection.Files)
        {
            var package = new CadExportPackage();
            packages.Add(package);
            OnBeforeItem(package, options, fileInfo, uploadModel);
            result = BeginItem(package, options, fileInfo, uploadModel);
            if (result != null)
            {
                return result;
            }
            EndItem(package, options, fileInfo, uploadModel);
            CleanUpItem(package, options, fileInfo);
            OnAfterItem(package, options, fileInfo, uploadModel);
        }
        return null;
    }
}
