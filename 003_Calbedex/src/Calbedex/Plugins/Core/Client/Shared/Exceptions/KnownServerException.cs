/*
 * Turns specific server error messages into typed exceptions. CheckKnownServerException rewrites
 * the message with a regex replacement taken from resources, then compares the result by exact
 * string equality against two fixed lists. A match throws ChangeDuringUploadException or
 * UploadInProgressException, built from the original message, command and url. The
 * change-during-upload check runs first, so a message found in both lists would throw that type.
 * When nothing matches, the call returns normally and the caller keeps handling the error itself.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using Calbedex.Plugins.Core.Client.Shared.Resources;
using Calbedex.Plugins.Core.Shared.Properties;

namespace Calbedex.Plugins.Core.Client.Shared.Exceptions
{
	internal abstract class KnownServerException : ServiceErrors.ServerExceptionBase
	{
		private const string RegexPattern = "[0-9]{1,}";

		/// <summary>
		/// Entries are matched whole through List.Contains, which uses ordinal, case-sensitive
		/// string equality, so a new entry must equal the rewritten message exactly.
		/// </summary>
		private static readonly List<string> s_changesDuringUploadErrorMsgList = new List<string>
		{
			"001001:1:Undefined:couldn%27t%20create%20rsDatReadOnlyMon%27%23comment_web.cpp%27!1085#couldn%27t%20create%20manager%20for%20component%20%5B",
			"001001:1:Undefined:couldn%27t%20create%20rsDatReadOnlyMon%27%23comment_posting.cpp%27!406#couldn%27t%20create%20manager%20for%20component%20%5B",
			"001001:1:Undefined:couldn%27t%20create%20rsDatReadOnlyMon%27%23comment_posting.cpp%27!598#couldn%27t%20create%20manager%20for%20component%20%5B",
			"001001:1:Undefined:couldn%27t%20create%20rsDatReadOnlyMon%27%23gettreesiconzip.cpp%27!136#couldn%27t%20create%20manager%20for%20component%20%5B"
		};

		private static readonly List<string> s_uploadInProgressErrorMsgList = new List<string>
		{
			"001001:1:Undefined:couldn%27t%20create%20rsDatMtxRdl%27%23comment_attachment.cpp%27!314#couldn%27t%20create%20manager%20for%20component%20%5B"
		};

		public static void CheckKnownServerException(string exceptionMsg, XElement command, string url)
		{
			// Only this rewritten text is used for matching; the thrown exceptions receive the
			// untouched exceptionMsg.
			string text = Regex.Replace(exceptionMsg, Resources.RiderGeneratedCode, Resources.RiderGeneratedCode);
			string text2 = text;
			string text3 = exceptionMsg;
			XElement xelement = command;
			string url2 = url;
			KnownServerException.CheckKnownChangeDuringUploadExceptions(text2, text3, xelement, url2);
			string text4 = exceptionMsg;
			XElement xelement2 = command;
			string url3 = url;
			KnownServerException.CheckKnownUploadInProgressExceptions(text, text4, xelement2, url3);
		}

		/// <summary>
		/// Signals a match only by throwing; returning normally means the message is not in the
		/// list.
		/// </summary>
		private static void CheckKnownChangeDuringUploadExceptions(string formattedMsg, string exceptionMsg, XElement command, string url)
		{
			if (!KnownServerException.s_changesDuringUploadErrorMsgList.Contains(formattedMsg))
			{
				return;
			}
			throw new ChangeDuringUploadException(exceptionMsg, command, url);
		}

		private static void CheckKnownUploadInProgressExceptions(string formattedMsg, string exceptionMsg, XElement command, string url)
		{
			if (!KnownServerException.s_uploadInProgressErrorMsgList.Contains(formattedMsg))
			{
				return;
			}
			throw new UploadInProgressException(exceptionMsg, command, url);
		}
	}
}
