/*
 * Turns server error messages that match known texts into typed exceptions. Before comparing,
 * every run of digits is removed from the incoming message, so texts that differ only in numbers
 * still match. The check throws either ChangeDuringUploadException or UploadInProgressException
 * and keeps the original, unstripped message. When nothing matches, it returns normally and the
 * caller goes on.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using Calbedex.Plugins.Core.Shared;

namespace Calbedex.Plugins.Core.Client.Shared.Exceptions
{
    internal abstract class KnownServerException : ServerExceptionBase
    {
        private const string RegexPattern = "[0-9]{1,}";

        private static readonly List<string> s_changesDuringUploadErrorMsgList;
        private static readonly List<string> s_uploadInProgressErrorMsgList;

        static KnownServerException()
        {
            var changesDuringUploadErrorMsgList = new List<string>();
            changesDuringUploadErrorMsgList.Add("Projektet Ã¦ndres under upload");
            changesDuringUploadErrorMsgList.Add("Der skal binders en filrevision til bilaget fÃ¸r");
            changesDuringUploadErrorMsgList.Add("Det er ikke muligt at upload til bilag");
            changesDuringUploadErrorMsgList.Add("Det er ikke muligt at rette bilag");

            s_changesDuringUploadErrorMsgList = changesDuringUploadErrorMsgList;
            // The stored text has its digits stripped too, so it matches incoming messages after
            // they are stripped the same way.
            s_uploadInProgressErrorMsgList = new List<string>()
            {
                Regex.Replace("Den seneste m2m-overførsel er endnu ikke blevet gennemført, eller FTP tjekkeren kører muligvis ikke.", RegexPattern, string.Empty)
            };
        }

        /// <summary>
        /// The change-during-upload list is checked before the upload-in-progress list, so the
        /// first match wins. Matching is exact and case-sensitive: "Step 12 of 30" becomes "Step
        /// of " and has to equal a list entry exactly.
        /// </summary>
        public static void CheckKnownServerException(string exceptionMsg, System.Xml.Linq.XElement command, string url)
        {
            string formattedMsg = Regex.Replace(exceptionMsg, RegexPattern, string.Empty);
            CheckKnownChangeDuringUploadExceptions(formattedMsg, exceptionMsg, command, url);
            CheckKnownUploadInProgressExceptions(formattedMsg, exceptionMsg, command, url);
        }

        private static void CheckKnownChangeDuringUploadExceptions(string formattedMsg, string exceptionMsg, XElement command, string url)
        {
            if (s_changesDuringUploadErrorMsgList.Contains(formattedMsg))
                throw new ChangeDuringUploadException(exceptionMsg, command, url);
        }

        private static void CheckKnownUploadInProgressExceptions(string formattedMsg, string exceptionMsg, XElement command, string url)
        {
            if (s_uploadInProgressErrorMsgList.Contains(formattedMsg))
                throw new UploadInProgressException(exceptionMsg, command, url);
        }
    }
}
