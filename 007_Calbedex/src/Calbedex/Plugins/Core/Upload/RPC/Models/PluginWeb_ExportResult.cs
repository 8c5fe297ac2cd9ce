/*
 * Turns an ExportOutcome into a flat result for the web side. Status, file id, processing flag and
 * validation errors are copied, and localized text is reduced to plain strings.
 */
using System.Collections.Generic;

namespace Calbedex.Plugins.Core.Upload.RPC.Models;

internal class PluginWeb_ExportResult
{
    public ExportStatus Status;
    
    public string Message;
    
    public string WarningsRooms;
    
    public string FileID;

    public bool ProcessingFile;

    public Dictionary<string, string> ValidationErrors;
    
    public PluginWeb_ProcessingProgressInfo ProcessingProgressInfo;
    
    public PluginWeb_ExportResult(ExportOutcome result)
    {
        this.Status = result.Status;
        // A missing message becomes an empty string instead of null.
        this.Message = result.Message?.GetText() ?? string.Empty;
        this.FileID = result.FileId;
        this.ProcessingFile = result.HasProcessingFiles;
        this.ValidationErrors = result.ValidationErrors;
        // Progress info is always created; without progress data, Text is empty and Percent is
        // null.
        this.ProcessingProgressInfo = new PluginWeb_ProcessingProgressInfo
        {
            Text = result.ProcessingProgress?.Scope?.GetText() ?? string.Empty,
            Percent = result.ProcessingProgress?.Index
        };
    }
}
