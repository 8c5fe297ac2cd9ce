/*
 * Flattens an export outcome for the web side. Status, file id, processing flag and validation
 * errors are copied directly. The message and progress text become friendly strings, or empty
 * strings when absent.
 */
using System.Collections.Generic;
using static Calbedex.Plugins.Core.Upload.RPC.Models.PluginWeb_ExportResult;

namespace Calbedex.Plugins.Core.Upload.RPC.Models
{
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
            this.Status = result.StatusCode;
            this.Message = result.Message?.GetFriendlyMessage() ?? string.Empty;
            this.FileID = result.FileId;
            this.ProcessingFile = result.ProcessingInProgress;
            this.ValidationErrors = result.ValidationErrors;
            // A progress object is always created. Without progress data its text is empty and its
            // percent is null.
            this.ProcessingProgressInfo = new PluginWeb_ProcessingProgressInfo { Text = result.ProcessingProgressInfo?.Item?.GetFriendlyMessage() ?? string.Empty, Percent = result.ProcessingProgressInfo?.Position };
        }
    }
}
