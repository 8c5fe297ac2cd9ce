/*
 * Turns raw server error texts into specific exception types. CheckKnownServerException replaces
 * every run of digits with "*" and compares the result exactly against fixed templates. A match
 * throws ChangeDuringUploadException or UploadInProgressException, carrying the unchanged message,
 * command and url. Any other text returns without throwing.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Xml.Linq;

namespace Calbedex.Plugins.Core.Client.Shared.Exceptions
{
    abstract class KnownServerException : ServerExceptionBase
    {
        /// <summary>
        /// Matches every run of one or more digits, so the templates must use "*" wherever the
        /// server puts a number.
        /// </summary>
        private const string RegexPattern = "[0-9]{1,}";
        private static readonly List<string> s_changesDuringUploadErrorMsgList;
        private static readonly List<string> s_uploadInProgressErrorMsgList;

		/// <summary>
		/// Fills both template lists once, before any check runs.
		/// </summary>
		static KnownServerException()
		{
            s_changesDuringUploadErrorMsgList = new List<string>()
            {
                "Cannot open changeset *, Object changed during uploads.",
                "Cannot open changeset *, Object changed during upload.",
                "Cannot open changeset *, Object changed during uploads. Component was changed by other.",
                "Cannot open changeset *, Object changed during upload. Component was changed by other."
            };
            s_uploadInProgressErrorMsgList = new List<string>() { "Cannot open changeset for modification (Acquire checkout). Transaction identifier * is in follow-up action." };
		}

		public static void CheckKnownServerException(string exceptionMsg, XElement command, string url)
        {
            // For example, "Cannot open changeset 4711, Object changed during upload." becomes
            // "Cannot open changeset *, Object changed during upload.", which matches the second
            // change template.
            var formattedMsg = Regex.Replace(exceptionMsg, RegexPattern, "*");
            CheckKnownChangeDuringUploadExceptions(formattedMsg, exceptionMsg, command, url);
            // Runs only if the first check did not throw. The lists share no template, so at most
            // one exception results.
            CheckKnownUploadInProgressExceptions(formattedMsg, exceptionMsg, command, url);
        }

        private static void CheckKnownChangeDuringUploadExceptions(string formattedMsg, string exceptionMsg, XElement command, string url)
        {
            // List.Contains compares whole strings with ordinal equality, so extra text or a
            // different case gives no match.
            if (s_changesDuringUploadErrorMsgList.Contains(formattedMsg))
            {
                throw new ChangeDuringUploadException(exceptionMsg, command, url);
            }
            
        }

        private static void CheckKnownUploadInProgressExceptions(string formattedMsg, string exceptionMsg, XElement command, string url)
		{
            if (s_uploadInProgressErrorMsgList.Contains(formattedMsg))
            {
                throw new UploadInProgressException(exceptionMsg, command, url);
            }
        }
    }
}
