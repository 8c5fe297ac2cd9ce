/*
 * Copies an ExportResponse into the shape the web view reads. Messages are turned into
 * invariant-culture strings, and a progress info object is always created.
 */
using System.Collections.Generic;
using Calbedex.Plugins.Upload.CoreD;

namespace Calbedex.Plugins.Core.Upload.RPC.Models
{
    class PluginWeb_ExportResult
    {
        public ExportStatus Status;
        public string Message;
        public string WarningsRooms;
        public string FileID;
        public bool ProcessingFile;
        public Dictionary<string, string> ValidationErrors;
        public PluginWeb_ProcessingProgressInfo ProcessingProgressInfo;

        /// <summary>
        /// Throws when result is null. ValidationErrors keeps the response's own dictionary
        /// reference.
        /// </summary>
        public PluginWeb_ExportResult(ExportResponse result)
        {
            Status = result.Status;
            // A null message becomes an empty string instead of null.
            Message = result.Message?.ToStringInvariant() ?? string.Empty;
            FileID = result.FileID;
            ProcessingFile = result.ProcessingFile;
            ValidationErrors = result.ValidationErrors;
            // Created even when the response has no progress info, so Text is empty and Percent is
            // null in that case.
            ProcessingProgressInfo = new PluginWeb_ProcessingProgressInfo()
            {
                Text = result.ProcessingProgressInfo?.Text?.ToStringInvariant() ?? string.Empty,
                Percent = result.ProcessingProgressInfo?.Percent
            };
        }
    }
}
