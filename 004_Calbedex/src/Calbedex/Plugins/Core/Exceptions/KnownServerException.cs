/*
 * Turns known server error messages into specific exceptions. It first strips single-quoted text
 * and file paths from the message with a regex. It then compares the whole remaining text against
 * two fixed lists. A match throws ChangeDuringUploadException or UploadInProgressException,
 * carrying the unmodified message, command and url. Otherwise it returns normally.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Xml.Linq;

namespace Calbedex.Plugins.Core.Exceptions
{
    /// <summary>
    /// Makes it possible for the plugin to handle known exceptions from server.
    /// </summary>
    internal abstract class KnownServerException : ServerExceptionBase
    {
        /// <summary>
        /// Regex for making exception text without changing variables and remove file paths.
        /// </summary>
        static readonly string regex = @"\'.*?\'|(c:\\)?([-_a-zA-Z0-9]+(\\|\/))+([-_a-zA-Z0-9]+\.[a-zA-Z0-9]+)";

        /// <summary>
        /// Entries must equal the stripped message exactly, including case and spacing, because
        /// List.Contains uses full string equality.
        /// </summary>
        private static readonly List<string> s_ChangesDuringUploadErrorMsgList = new List<string>
        {
            "[ERROR] Calbedex.Build.Services.Buildings.Resources.IfcUploadHandler<TUploadedFileResource>.TryUploadFromUrl(TUploadedFileResource uploadedFileResource, IUploadItemsProgressHandler uploadProgressHandler, ProgressPercent combinedProgressPercent, Object payload)",
            "[ERROR] Calbedex.Build.Services.Buildings.Resources.AndroidBuildingModels.AndroidBuildingModelResourceService.AndroidBuildingModelUpload(UploadFromUrlResource resource)",
            "[ERROR] Calbedex.Build.Distribution.Data.Integration.UploadToIntegrationComponentHandler.UploadByteBuffer(IByteStreamer dataStreamer)",
            "[ERROR] collectComponentCachedBuildingModelObjects",
        };

        private static readonly List<string> s_UploadInProgressErrorMsgList = new List<string>
        {
            "[ERROR] Calbedex.Build.Services.Buildings.Resources.UploadingFilesResourceService.UploadBuildingModelFilePart(UploadBuildingModelFilePartResource resource)",
        };

        /// <summary>
        /// The change-during-upload check runs first and throws on a match, so the
        /// upload-in-progress check only runs when the first finds nothing.
        /// </summary>
        public static void CheckKnownServerException(string exceptionMsg, XElement command, string url)
        {
            // Removed parts are replaced with nothing and surrounding spaces stay. For example,
            // "Upload of 'a.ifc' failed" becomes "Upload of  failed", with two spaces.
            var messageMatches = Regex.Replace(exceptionMsg, regex, "");
            var formattedExceptionMsg = messageMatches;

            CheckKnownChangeDuringUploadExceptions(formattedExceptionMsg, exceptionMsg, command, url);
            CheckKnownUploadInProgressExceptions(messageMatches, exceptionMsg, command, url);
        }

        private static void CheckKnownChangeDuringUploadExceptions(string formattedMsg, string exceptionMsg, XElement command, string url)
        {
            // Whole-string match, not a substring search.
            if (s_ChangesDuringUploadErrorMsgList.Contains(formattedMsg))
            {
                throw new ChangeDuringUploadException(exceptionMsg, command, url);
            }
        }

        private static void CheckKnownUploadInProgressExceptions(string formattedMsg, string exceptionMsg, XElement command, string url)
        {
            if (s_UploadInProgressErrorMsgList.Contains(formattedMsg))
            {
                throw new UploadInProgressException(exceptionMsg, command, url);
            }
        }
    }
}
