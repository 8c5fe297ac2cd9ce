/*
 * Runs ClientGenerator to produce code for RPC command types and a client-service type, printing a
 * console line that names datFileName before each step. RunSelectorCommands calls GenerateCommands
 * for nine command types one after another, each with its own resolved name.
 * RunUploadClientService calls GenerateClientService for the upload client service. Both methods
 * handle errors the same way: they print the exception message, any inner message, a line number
 * and the stack trace, then rethrow.
 */
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;

internal static class CommandRunner
{
	/// <summary>
	/// The nine generators run in a fixed order inside one try block, so an exception from any of
	/// them skips every later one and goes to the handler below.
	/// </summary>
	public static void RunSelectorCommands(string datFileName)
	{
		Console.WriteLine(StringResolver.ResolveString(194175647));
		try
		{
			string text = StringResolver.ResolveString(194129975);
			Console.WriteLine(text);
			string text2 = StringResolver.ResolveString(194175666) + datFileName;
			Console.WriteLine(text2);
			string text3 = StringResolver.ResolveString(194175613);
			string text4 = datFileName;
			// Each call pairs a command type with a resolved name and the same datFileName; the
			// console line just before reports the step that is about to run.
			ClientGenerator.GenerateCommands<global::Calbedex.Plugins.Core.Upload.RPC.Commands.UploadServiceCommands>(text3, text4);
			Console.WriteLine(StringResolver.ResolveString(194175593) + datFileName);
			ClientGenerator.GenerateCommands<global::Calbedex.Plugins.Core.Upload.RPC.Commands.BuildingSelectorCommands>(StringResolver.ResolveString(194175543), datFileName);
			Console.WriteLine(StringResolver.ResolveString(194178517) + datFileName);
			ClientGenerator.GenerateCommands<global::Calbedex.Plugins.Core.Upload.RPC.Commands.BuildingSelectorFMCommands>(StringResolver.ResolveString(194178461), datFileName);
			Console.WriteLine(StringResolver.ResolveString(194178493) + datFileName);
			ClientGenerator.GenerateCommands<global::Calbedex.Plugins.Core.Upload.RPC.Commands.IFCConfigurationServiceCommands>(StringResolver.ResolveString(194178370), datFileName);
			Console.WriteLine(StringResolver.ResolveString(194178409) + datFileName);
			ClientGenerator.GenerateCommands<global::Calbedex.Plugins.Core.Upload.RPC.Commands.DisciplineMappingServiceCommands>(StringResolver.ResolveString(194178351), datFileName);
			Console.WriteLine(StringResolver.ResolveString(194178254) + datFileName);
			ClientGenerator.GenerateCommands<global::Calbedex.Plugins.Core.Upload.RPC.Commands.PropertyMappingServiceCommands>(StringResolver.ResolveString(194178194), datFileName);
			Console.WriteLine(StringResolver.ResolveString(194178231) + datFileName);
			ClientGenerator.GenerateCommands<global::Calbedex.Plugins.Core.Upload.RPC.Commands.LevelMappingServiceCommands>(StringResolver.ResolveString(194178168), datFileName);
			Console.WriteLine(StringResolver.ResolveString(194175666) + datFileName);
			ClientGenerator.GenerateCommands<global::Calbedex.Plugins.Core.Upload.RPC.Commands.LocalFileMappingServiceCommands>(StringResolver.ResolveString(194178146), datFileName);
			Console.WriteLine(StringResolver.ResolveString(194178048) + datFileName);
			ClientGenerator.GenerateCommands<global::Calbedex.Plugins.Core.Upload.RPC.Commands.LevelCreationServiceCommands>(StringResolver.ResolveString(194179018), datFileName);
			Console.WriteLine(StringResolver.ResolveString(194179053) + datFileName);
			ClientGenerator.GenerateCommands<global::Calbedex.Plugins.Core.Upload.RPC.Commands.BasepointSelectorCommands>(StringResolver.ResolveString(194178996), datFileName);
		}
		catch (Exception ex)
		{
			// Builds the stack trace from the exception itself, so its frames describe where the
			// exception was thrown rather than this handler.
			StackTrace stackTrace = new StackTrace(ex);
			Console.WriteLine(StringResolver.ResolveString(194130724) + ex.Message + Environment.NewLine);
			// With no inner exception this is string.Empty, so an empty line is printed in its
			// place.
			string text5 = ((ex.InnerException != null) ? (StringResolver.ResolveString(194130644) + ex.InnerException.Message + Environment.NewLine) : string.Empty);
			if (text5 == null)
			{
				text5 = string.Empty;
			}
			Console.WriteLine(text5);
			string text6 = StringResolver.ResolveString(194130634);
			// Frame 1 is the second frame of the exception's trace. If the trace has fewer frames,
			// frame is null, num is null and num.ToString() gives an empty string.
			// GetFileLineNumber gives 0 when no debug symbols are available.
			StackFrame frame = stackTrace.GetFrame(1);
			int? num = frame?.GetFileLineNumber();
			Console.WriteLine(text6 + num.ToString());
			Console.WriteLine(StringResolver.ResolveString(194130682) + ex.StackTrace);
			// A bare throw rethrows the same exception, after logging, with its original stack
			// trace.
			throw;
		}
	}

	/// <summary>
	/// Follows the same pattern as RunSelectorCommands with a single GenerateClientService call;
	/// the blank line first separates its output from earlier console output.
	/// </summary>
	public static void RunUploadClientService(string datFileName)
	{
		try
		{
			Console.WriteLine();
			string text = StringResolver.ResolveString(194130661);
			Console.WriteLine(text);
			string text2 = StringResolver.ResolveString(194178907) + datFileName;
			Console.WriteLine(text2);
			ClientGenerator.GenerateClientService<global::Calbedex.Plugins.Core.Upload.RPC.ClientServices.UploadClientService>(StringResolver.ResolveString(194178916), datFileName);
		}
		catch (Exception ex)
		{
			StackTrace stackTrace = new StackTrace(ex);
			Console.WriteLine(StringResolver.ResolveString(194130724) + ex.Message + Environment.NewLine);
			string text3 = ((ex.InnerException != null) ? (StringResolver.ResolveString(194130644) + ex.InnerException.Message + Environment.NewLine) : string.Empty);
			if (text3 == null)
			{
				text3 = string.Empty;
			}
			Console.WriteLine(text3);
			string text4 = StringResolver.ResolveString(194130634);
			StackFrame frame = stackTrace.GetFrame(1);
			int? num = frame?.GetFileLineNumber();
			Console.WriteLine(text4 + num.ToString());
			Console.WriteLine(StringResolver.ResolveString(194130682) + ex.StackTrace);
			throw;
		}
	}
}
