/*
 * Flattens an ExportResult into plugin fields: status, a localized error message, validation
 * details and progress information.
 */
using System.Collections.Generic;

namespace Calbedex.Plugins.Core.Upload.RPC.Models;

class PluginWeb_ExportResult
{
   public ExportStatus Status;
   public string Message;
   public string WarningsRooms;
   public string FileID;
   public bool ProcessingFile;
   public Dictionary<string, string> ValidationErrors;
   public PluginWeb_ProcessingProgressInfo ProcessingProgressInfo;

   public PluginWeb_ExportResult(ExportResult result)
   {
      this.Status = result.Status;
      // When there is no error, Message is empty rather than null.
      this.Message = result.Error?.Localize() ?? string.Empty;
      // FileID is read from the result's Message.
      this.FileID = result.Message;
      // ProcessingFile is true exactly when the export succeeded.
      this.ProcessingFile = result.IsSuccess;
      this.ValidationErrors = result.Details;

      // Text is empty when Options or its Building is missing, and Percent is null when Options is
      // missing.
      this.ProcessingProgressInfo = new PluginWeb_ProcessingProgressInfo
      {
         Text = result.Options?.Building?.Localize() ?? string.Empty, Percent = result.Options?.Level,
      };
   }
}
