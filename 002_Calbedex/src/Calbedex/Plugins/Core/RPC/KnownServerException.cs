/*
 * Maps server error text onto typed upload exceptions. The message is first squeezed by a pattern,
 * then tested against two fixed lists in turn, change-during-upload first. A match throws with the
 * raw message, command and URL, and no match returns normally.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using Calbedex.Plugins.Core.Client.Build.Exceptions;

namespace Calbedex.Plugins.Core.RPC
{
	internal abstract class KnownServerException : Exception
	{
		public static void CheckKnownServerException(string exceptionMsg, XElement command, string url)
		{
			// With "Error: Upload in progress", the pattern removes "Error:" and the spaces,
			// leaving "Uploadinprogress".
			string formattedMsg = Regex.Replace(exceptionMsg, KnownServerException.regex, string.Empty);
			KnownServerException.CheckKnownChangeDuringUploadExceptions(formattedMsg, exceptionMsg, command, url);
			KnownServerException.CheckKnownUploadInProgressExceptions(formattedMsg, exceptionMsg, command, url);
		}

		private static void CheckKnownChangeDuringUploadExceptions(string formattedMsg, string exceptionMsg, XElement command, string url)
		{
			bool flag = KnownServerException.s_ChangesDuringUploadErrorMsgList.Contains(formattedMsg);
			if (flag)
			{
				throw new ChangeDuringUploadException(exceptionMsg, command, url);
			}
		}

		private static void CheckKnownUploadInProgressExceptions(string formattedMsg, string exceptionMsg, XElement command, string url)
		{
			bool flag = KnownServerException.s_UploadInProgressErrorMsgList.Contains(formattedMsg);
			if (flag)
			{
				throw new UploadInProgressException(exceptionMsg, command, url);
			}
		}

		/// <summary>
		/// Removes each run of text that ends in a colon, along with quotes, line breaks and
		/// spaces, so only text after the last colon survives. The list entries below are written
		/// in this squeezed form and are matched case-sensitively.
		/// </summary>
		private static readonly string regex = "[^:]*:|'|\\n|\\r| ";

		private static readonly List<string> s_ChangesDuringUploadErrorMsgList = new List<string>
		{
			"Modelcorruptorchanged!",
			"Modelcorruptorhaschanged",
			"InsufficientrightsforModel",
			"Uploadcanceled"
		};

		private static readonly List<string> s_UploadInProgressErrorMsgList = new List<string> { "Uploadinprogress" };
	}
}
