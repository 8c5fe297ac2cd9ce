/*
 * Console helpers that hand RPC command types to bnu, each with a resolved name string and a
 * shared base address, printing a line before each step. RunServiceCommands passes ten command
 * types to bnu.rjy in a fixed order. RunClientCommands passes one client service type to bnu.rjz.
 * Both use the same error report: they print the message, the inner message, a frame line number
 * and the stack trace, then rethrow.
 */
using System;
using System.Diagnostics;
using Calbedex.Plugins.Core.Upload.RPC.ClientServices;
using Calbedex.Plugins.Core.Upload.RPC.Commands;

internal static class UploadCommandRunner
{
    public static void RunServiceCommands(string baseAddress)
    {
        // The heading is printed outside the try, so it appears even when the first call fails.
        Console.WriteLine(StringResolver.ResolveString(1081562633));
        try
        {
            Console.WriteLine(StringResolver.ResolveString(1081574561));
            Console.WriteLine(StringResolver.ResolveString(1081562660) + baseAddress);
            // Each call gets its own resolved string and the same baseAddress. An exception from
            // any call skips every later one, so the order decides which types were reached.
            bnu.rjy<UploadServiceCommands>(StringResolver.ResolveString(1081562859), baseAddress);
            Console.WriteLine(StringResolver.ResolveString(1081562879) + baseAddress);
            bnu.rjy<BuildingSelectorCommands>(StringResolver.ResolveString(1081562785), baseAddress);
            Console.WriteLine(StringResolver.ResolveString(1081563459) + baseAddress);
            bnu.rjy<BuildingSelectorFMCommands>(StringResolver.ResolveString(1081563403), baseAddress);
            Console.WriteLine(StringResolver.ResolveString(1081563435) + baseAddress);
            bnu.rjy<IFCConfigurationServiceCommands>(StringResolver.ResolveString(1081563604), baseAddress);
            Console.WriteLine(StringResolver.ResolveString(1081563647) + baseAddress);
            bnu.rjy<DisciplineMappingServiceCommands>(StringResolver.ResolveString(1081563577), baseAddress);
            Console.WriteLine(StringResolver.ResolveString(1081563224) + baseAddress);
            bnu.rjy<PropertyMappingServiceCommands>(StringResolver.ResolveString(1081563140), baseAddress);
            Console.WriteLine(StringResolver.ResolveString(1081563169) + baseAddress);
            bnu.rjy<LevelMappingServiceCommands>(StringResolver.ResolveString(1081563374), baseAddress);
            Console.WriteLine(StringResolver.ResolveString(1081562660) + baseAddress);
            bnu.rjy<LocalFileMappingServiceCommands>(StringResolver.ResolveString(1081563380), baseAddress);
            Console.WriteLine(StringResolver.ResolveString(1081563286) + baseAddress);
            bnu.rjy<LevelCreationServiceCommands>(StringResolver.ResolveString(1081563996), baseAddress);
            Console.WriteLine(StringResolver.ResolveString(1081564027) + baseAddress);
            bnu.rjy<BasepointSelectorCommands>(StringResolver.ResolveString(1081563938), baseAddress);
        }
        catch (Exception exception)
        {
            // The trace is built from the exception itself, so its frames describe where the
            // exception was thrown rather than this handler.
            StackTrace stackTrace = new StackTrace(exception);
            Console.WriteLine(StringResolver.ResolveString(1081575346) + exception.Message + Environment.NewLine);
            // With no inner exception an empty string is written, which still prints a blank line.
            Console.WriteLine((exception.InnerException != null ? (StringResolver.ResolveString(1081574978) + exception.InnerException.Message + Environment.NewLine) : string.Empty) ?? string.Empty);
            // GetFrame returns null when the trace has fewer than two frames; the null-conditional
            // then yields null, which concatenates as nothing, so the label prints alone.
            Console.WriteLine(StringResolver.ResolveString(1081575004) + stackTrace.GetFrame(1)?.GetFileLineNumber());
            Console.WriteLine(StringResolver.ResolveString(1081575020) + exception.StackTrace);
            // A bare throw rethrows the same exception with its original stack trace, so callers
            // still see the failure after the console report.
            throw;
        }
    }

    public static void RunClientCommands(string baseAddress)
    {
        try
        {
            // The blank line separates this output from any earlier console text.
            Console.WriteLine();
            Console.WriteLine(StringResolver.ResolveString(1081575027));
            Console.WriteLine(StringResolver.ResolveString(1081564109) + baseAddress);
            bnu.rjz<UploadClientService>(StringResolver.ResolveString(1081564146), baseAddress);
        }
        catch (Exception exception)
        {
            StackTrace stackTrace = new StackTrace(exception);
            Console.WriteLine(StringResolver.ResolveString(1081575346) + exception.Message + Environment.NewLine);
            Console.WriteLine((exception.InnerException != null ? (StringResolver.ResolveString(1081574978) + exception.InnerException.Message + Environment.NewLine) : string.Empty) ?? string.Empty);
            Console.WriteLine(StringResolver.ResolveString(1081575004) + stackTrace.GetFrame(1)?.GetFileLineNumber());
            Console.WriteLine(StringResolver.ResolveString(1081575020) + exception.StackTrace);
            throw;
        }
    }
}
