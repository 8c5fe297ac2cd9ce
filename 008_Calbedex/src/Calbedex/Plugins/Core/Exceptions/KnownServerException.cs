/*
 * Turns certain server error messages into specific exception types. The static constructor strips
 * carriage returns, line feeds and spaces from each known message once. CheckKnownServerException
 * strips the incoming message the same way and looks for an exact match. A match throws the
 * matching exception; with no match the method returns normally and the caller handles the error.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Xml.Linq;

namespace Calbedex.Plugins.Core.Exceptions
{
    internal abstract class KnownServerException : ServerExceptionBase
    {
        /// <summary>
        /// Matches one carriage return, line feed or space, and replacing every match with an empty
        /// string removes them all, so "QMM already exists" and "QMMalreadyexists" compare equal.
        /// </summary>
        private static readonly string regex = @"(\r|\n| )";
        private static readonly List<string> s_ChangesDuringUploadErrorMsgList;
        private static readonly List<string> s_UploadInProgressErrorMsgList;

        static KnownServerException()
        {
            s_ChangesDuringUploadErrorMsgList = new List<string>()
            {
                "Changes for this QMM are not yet finished",
                "QMM already exists",
                "Be aware you are trying to upload Navisworks files on a Revit reference drawing - the integration is not finished yet.",
                "QmmID Exception - QMMID isn´t correct."
            };

            s_UploadInProgressErrorMsgList = new List<string>()
            {
                "A DRAWING OR THE FOLDER YOU ARE TRYING TO UPLOAD INTO IS CURRENTLY BEING UPLOADED BY A DIFFERENT USER",
            };

            s_ChangesDuringUploadErrorMsgList = s_ChangesDuringUploadErrorMsgList.ConvertAll(m => Regex.Replace(m, regex, ""));
            s_UploadInProgressErrorMsgList = s_UploadInProgressErrorMsgList.ConvertAll(m => Regex.Replace(m, regex, ""));
        }

        public static void CheckKnownServerException(string exceptionMsg, XElement command, string url)
        {
            // Only the stripped copy is used for matching, and the original text goes into the
            // thrown exception. List.Contains is case-sensitive, so the upper-case in-progress
            // message only matches upper-case server text.
            string formattedMsg = Regex.Replace(exceptionMsg, regex, "");

            // This check runs first, so a message found in both lists would raise
            // ChangeDuringUploadException.
            CheckKnownChangeDuringUploadExceptions(formattedMsg, exceptionMsg, command, url);
            CheckKnownUploadInProgressExceptions(formattedMsg, exceptionMsg, command, url);
        }

        private static void CheckKnownChangeDuringUploadExceptions(string formattedMsg, string exceptionMsg, XElement command, string url)
        {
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
