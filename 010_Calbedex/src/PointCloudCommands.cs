/*
 * Console entry points that print progress messages and then run ClientGenerator with a resolved
 * string and the destination: one for the point-cloud service commands, one for the client
 * service. Both handlers print the exception message, any inner message, a frame's line number and
 * the full trace, then rethrow so the caller still sees the failure.
 */
using System;
using System.Diagnostics;
using Calbedex.Plugins.Core.PointClouds.Frontend;

internal sealed class PointCloudCommands
{
	public static void RunServiceCommand(string destination)
	{
		// This first message is printed outside the try, so it appears even if a later step fails.
		Console.WriteLine(StringResolver.ResolveString(194135103));
		try
		{
			string value = StringResolver.ResolveString(194129975);
			Console.WriteLine(value);
			string value2 = StringResolver.ResolveString(194136014) + destination;
			Console.WriteLine(value2);
			ClientGenerator.GenerateCommands<PointCloudServiceCommands>(StringResolver.ResolveString(194135957), destination);
		}
		catch (Exception ex)
		{
			// Built from the exception, so its frames describe where the exception travelled, not
			// this catch block.
			StackTrace stackTrace = new StackTrace(ex);
			Console.WriteLine(StringResolver.ResolveString(194130724) + ex.Message + Environment.NewLine);
			// Empty when there is no inner exception, which makes the next WriteLine print a blank
			// line.
			string value3 = ((ex.InnerException != null) ? (StringResolver.ResolveString(194130644) + ex.InnerException.Message + Environment.NewLine) : string.Empty);
			Console.WriteLine(value3 ?? string.Empty);
			// GetFrame(1) is null when the trace has fewer than two frames; the ?. then makes the
			// concatenation append nothing.
			Console.WriteLine(StringResolver.ResolveString(194130634) + stackTrace.GetFrame(1)?.GetFileLineNumber());
			Console.WriteLine(StringResolver.ResolveString(194130682) + ex.StackTrace);
			// A bare throw rethrows the same exception with its original stack trace.
			throw;
		}
	}

	public static void RunClientCommand(string destination)
	{
		try
		{
			// Unlike RunServiceCommand, the output starts with a blank line and every message is
			// inside the try.
			Console.WriteLine();
			string value = StringResolver.ResolveString(194130661);
			Console.WriteLine(value);
			string value2 = StringResolver.ResolveString(194135995) + destination;
			Console.WriteLine(value2);
			ClientGenerator.GenerateClientService<PointCloudClientService>(StringResolver.ResolveString(194135872), destination);
		}
		catch (Exception ex)
		{
			// Same reporting as the handler in RunServiceCommand.
			StackTrace stackTrace = new StackTrace(ex);
			Console.WriteLine(StringResolver.ResolveString(194130724) + ex.Message + Environment.NewLine);
			string value3 = ((ex.InnerException != null) ? (StringResolver.ResolveString(194130644) + ex.InnerException.Message + Environment.NewLine) : string.Empty);
			Console.WriteLine(value3 ?? string.Empty);
			Console.WriteLine(StringResolver.ResolveString(194130634) + stackTrace.GetFrame(1)?.GetFileLineNumber());
			Console.WriteLine(StringResolver.ResolveString(194130682) + ex.StackTrace);
			throw;
		}
	}
}
