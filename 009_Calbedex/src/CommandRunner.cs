/*
 * Unregisters the comment and clash command types with qz under a client id, logging each step to
 * the console. Both methods share one error path: they print the exception message, any inner
 * exception message, a line number from the trace and the full stack trace, then rethrow so
 * callers still see the failure.
 */
using System;
using System.Diagnostics;
using Calbedex.Plugins.Core.Comments;
using TalbeZa.Core.SharedCommands;

internal static class CommandRunner
{
	public static void RunCommentCommands(string clientId)
	{
		Console.WriteLine("Test Console Command Start");
		try
		{
			Console.WriteLine("Unregister CommentServiceCommands");
			// The calls run in order, each pairing a command type with a service name string, so
			// an exception stops the later unregistrations.
			qz.gir<CommentServiceCommands>("CommentsService", clientId);
			Console.WriteLine("Unregister ClashServiceCommands : " + clientId);
			qz.gir<ClashServiceCommands>("Clash", clientId);
			Console.WriteLine("Unregister WebViewSharedCommands : " + clientId);
			qz.gir<WebViewSharedCommands>("ClashService", clientId);
			Console.WriteLine("Unregister Command end " + clientId);
		}
		catch (Exception ex)
		{
			StackTrace stackTrace = new StackTrace(ex);
			Console.WriteLine("Test Console Command Error:" + ex.Message + Environment.NewLine);
			string? text = ((ex.InnerException == null) ? string.Empty : ("InnerException Error:" + ex.InnerException.Message + Environment.NewLine));
			if (text == null)
			{
				text = string.Empty;
			}
			Console.WriteLine(text);
			// When the trace holds fewer than two frames, GetFrame returns null and nothing is
			// printed after the label.
			Console.WriteLine("Error Line Num:" + stackTrace.GetFrame(1)?.GetFileLineNumber());
			Console.WriteLine("Exception StackTrace " + ex.StackTrace);
			throw;
		}
	}

	public static void RunClientCommands(string clientId)
	{
		try
		{
			Console.WriteLine();
			Console.WriteLine("Unregister CommentServiceCommands");
			// The client variant uses gis with the client service type rather than gir.
			qz.gis<CommentClientService>("CommentsService", clientId);
			Console.WriteLine("Unregister Command end " + clientId);
		}
		catch (Exception ex)
		{
			StackTrace stackTrace = new StackTrace(ex);
			Console.WriteLine("Test Console Command Error:" + ex.Message + Environment.NewLine);
			string? text = ((ex.InnerException == null) ? string.Empty : ("InnerException Error:" + ex.InnerException.Message + Environment.NewLine));
			if (text == null)
			{
				text = string.Empty;
			}
			Console.WriteLine(text);
			Console.WriteLine("Error Line Num:" + stackTrace.GetFrame(1)?.GetFileLineNumber());
			Console.WriteLine("Exception StackTrace " + ex.StackTrace);
			throw;
		}
	}
}
