/*
 * Console entry points that generate command and client service code for the point cloud types
 * into a given output path through CommandGenerator. Each prints progress lines first. On failure,
 * each prints the message, any inner message, a line number and the stack trace, then rethrows.
 */
using System;
using System.Diagnostics;
using Calbedex.Plugins.Core.PointClouds.Frontend;

internal sealed class ServiceLauncher
{
    public static void RunCommandsService(string outputPath)
    {
        Console.WriteLine(ResourceStringCache.GetString(-1250820375));

        try
        {
            Console.WriteLine(ResourceStringCache.GetString(-1250850079));
            Console.WriteLine(ResourceStringCache.GetString(-1250820840) + outputPath);

            CommandGenerator.GenerateCommands<PointCloudServiceCommands>(ResourceStringCache.GetString(-1250820797), outputPath);
        }
        catch (Exception e)
        {
            // Frame 1 is the exception's second frame. With fewer frames the ?. yields null and
            // nothing is printed after the label, and without debug symbols the line number is 0.
            var stackTrace = new StackTrace(e);
            Console.WriteLine($"{ResourceStringCache.GetString(-1250850318)}{e.Message}{Environment.NewLine}");
            var innerException = e.InnerException != null ? $"{ResourceStringCache.GetString(-1250850814)}{e.InnerException.Message}{Environment.NewLine}" : string.Empty;
            Console.WriteLine($"{innerException}");
            Console.WriteLine(ResourceStringCache.GetString(-1250850788) + stackTrace.GetFrame(1)?.GetFileLineNumber());
            Console.WriteLine($"{ResourceStringCache.GetString(-1250850772)}{e.StackTrace}");

            // A bare throw keeps the original stack trace for the caller.
            throw;
        }
    }

    public static void RunClientService(string outputPath)
    {
        // Starts with a blank line, unlike RunCommandsService, which also prints an opening line
        // outside its try.
        try
        {
            Console.WriteLine();
            Console.WriteLine(ResourceStringCache.GetString(-1250850765));
            Console.WriteLine(ResourceStringCache.GetString(-1250820755) + outputPath);

            CommandGenerator.GenerateClientServices<PointCloudClientService>(ResourceStringCache.GetString(-1250820714), outputPath);
        }
        catch (Exception e)
        {
            var stackTrace = new StackTrace(e);
            Console.WriteLine($"{ResourceStringCache.GetString(-1250850318)}{e.Message}{Environment.NewLine}");
            var innerException = e.InnerException != null ? $"{ResourceStringCache.GetString(-1250850814)}{e.InnerException.Message}{Environment.NewLine}" : string.Empty;
            Console.WriteLine($"{innerException}");
            Console.WriteLine(ResourceStringCache.GetString(-1250850788) + stackTrace.GetFrame(1)?.GetFileLineNumber());
            Console.WriteLine($"{ResourceStringCache.GetString(-1250850772)}{e.StackTrace}");

            throw;
        }
    }
}
