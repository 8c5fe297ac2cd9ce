/*
 * Turns an exporter mapping result into the fields returned to the plugin web layer. It copies the
 * status, file id, processing flag and validation errors directly, and turns the message and
 * progress text into plain strings.
 */
using System;
using System.Collections.Generic;
using Calbedex.Plugins.Core.Client.Modals;
using Calbedex.Plugins.Core.Client.Checkout.Exporter;
using Calbedex.Plugins.Core.Upload.RPC.Models;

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

        public PluginWeb_ExportResult(MappingResult result)
        {
            Status = result.exportStatus;
            // A missing message gives an empty string, not null.
            Message = result.message?.GetText() ?? string.Empty;
            FileID = result.fileID;
            ProcessingFile = result.processingFile;
            ValidationErrors = result.validationErrors;
            // A progress object is always created. When the result has no progress data, Text is
            // empty and Percent is null.
            ProcessingProgressInfo = new PluginWeb_ProcessingProgressInfo
            {
                Text = result.progressInfo?.Info?.GetText() ?? string.Empty,
                Percent = result.progressInfo?.Index
            };
        }
    }
}
