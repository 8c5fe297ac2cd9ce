/*
 * Runs one external tool with different command prefixes and reads what it writes into a temporary
 * workspace. Each method quotes the input path and gets an output file path from
 * CreateTempWorkspace. It joins a resolved command prefix, the path, separators, the quoted output
 * path and any flag or number arguments into one argument string, then hands that string with a
 * timeout and limit to RunProcess. The byte-returning methods read the output and always try to
 * delete the workspace directory afterwards. The other methods return a TempDirectoryReader over
 * the output file and delete the directory only when the run throws.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Text;

/// <summary>
/// Runs the external tool and reads its output from a temporary workspace.
/// </summary>
internal sealed class ToolRunner : ProcessRunner
{
    /// <summary>
    /// The tool name is resolved once, when the class is initialized, and every run shares it both
    /// to build the start info and to identify the process to RunProcess.
    /// </summary>
    private static string toolName = StringResolver.ResolveString(194194262);

    /// <summary>
    /// Runs the tool in the first command mode with a fixed timeout of 1200 and a limit of 2e10,
    /// and returns the output file's bytes.
    /// </summary>
    public static byte[] ExportBytes(string path)
    {
        path = ProcessRunner.QuoteArgument(path);
        return ExportBytesCore(path, true, 1200, 2e+10);
    }

    /// <summary>
    /// Same as ExportBytes but in the second command mode, with the same fixed timeout and limit.
    /// </summary>
    public static byte[] ExportBytesRaw(string path)
    {
        path = ProcessRunner.QuoteArgument(path);
        return ExportBytesCore(path, false, 1200, 2e+10);
    }

    /// <summary>
    /// useFirstMode selects one of two command prefixes; both put the path, a separator and the
    /// quoted output file after the prefix and use the same tool settings.
    /// </summary>
    public static byte[] ExportBytesCore(string path, bool useFirstMode, int timeout, double limit)
    {
        path = ProcessRunner.QuoteArgument(path);
        string outputFile = ProcessRunner.CreateTempWorkspace();
        try
        {
            ProcessStartInfo startInfo;
            if (useFirstMode)
            {
                startInfo = ProcessRunner.CreateStartInfo(StringResolver.ResolveString(194194242) + path + StringResolver.ResolveString(194124230) + ProcessRunner.QuoteArgument(outputFile), toolName, StringResolver.ResolveString(194194287));
            }
            else
            {
                startInfo = ProcessRunner.CreateStartInfo(StringResolver.ResolveString(194194274) + path + StringResolver.ResolveString(194124230) + ProcessRunner.QuoteArgument(outputFile), toolName, StringResolver.ResolveString(194194287));
            }

            try
            {
                ProcessRunner.RunProcess(startInfo, timeout, limit, toolName);
            }
            catch (Exception ex)
            {
                // Any failure from RunProcess is wrapped in a new exception with its own message,
                // keeping the original as the inner exception; the finally block still cleans up.
                throw new Exception(StringResolver.ResolveString(194194191), ex);
            }

            byte[] bytes = File.ReadAllBytes(outputFile);
            // An empty output file counts as a failure even when the process ran without error, so
            // callers never receive a zero-length array.
            if (bytes.Length == 0)
            {
                throw new Exception(StringResolver.ResolveString(194194221));
            }

            return bytes;
        }
        finally
        {
            // Cleanup errors are swallowed so that a failed delete never replaces the returned
            // bytes or an exception already in flight.
            try
            {
                Directory.Delete(Path.GetDirectoryName(outputFile), true);
            }
            catch
            {
            }
        }
    }

    /// <summary>
    /// Passes the quoted path, the output file and the quoted target, plus the two flags as 1 or 0.
    /// On success the workspace is left in place for the returned reader.
    /// </summary>
    public static ProcessRunner.TempDirectoryReader ExecuteToFile(string path, string target, bool firstFlag, bool secondFlag, int timeout, double limit)
    {
        path = ProcessRunner.QuoteArgument(path);
        target = ProcessRunner.QuoteArgument(target);
        string outputFile = ProcessRunner.CreateTempWorkspace();
        string separator = StringResolver.ResolveString(194124230);
        ProcessStartInfo startInfo = ProcessRunner.CreateStartInfo(
            StringResolver.ResolveString(194194120) + path
            + separator + ProcessRunner.QuoteArgument(outputFile)
            + StringResolver.ResolveString(194124230) + target
            + StringResolver.ResolveString(194124230) + (firstFlag ? 1 : 0).ToString()
            + StringResolver.ResolveString(194124230) + (secondFlag ? 1 : 0).ToString(),
            toolName,
            StringResolver.ResolveString(194194287));
        try
        {
            ProcessRunner.RunProcess(startInfo, timeout, limit, toolName);
        }
        catch (Exception ex)
        {
            // On a failed run the workspace is deleted here, ignoring delete errors, before the
            // exception is thrown again, because no reader will be created to own it.
            try
            {
                Directory.Delete(Path.GetDirectoryName(outputFile), true);
            }
            catch
            {
            }

            throw ex;
        }

        // The reader receives the output file path, and this method does not delete the file or
        // its directory once the run succeeds.
        return new ProcessRunner.TempDirectoryReader(outputFile, Encoding.UTF8);
    }

    /// <summary>
    /// Like ExecuteToFile but without a target: the command prefix, quoted path, quoted output file
    /// and one flag as 1 or 0.
    /// </summary>
    public static ProcessRunner.TempDirectoryReader ExecuteWithFlag(string path, bool flag, int timeout, double limit)
    {
        path = ProcessRunner.QuoteArgument(path);
        string outputFile = ProcessRunner.CreateTempWorkspace();
        string arguments = string.Concat(
            StringResolver.ResolveString(194194169),
            path,
            StringResolver.ResolveString(194124230),
            ProcessRunner.QuoteArgument(outputFile),
            StringResolver.ResolveString(194124230),
            (flag ? 1 : 0).ToString());
        ProcessStartInfo startInfo = ProcessRunner.CreateStartInfo(arguments, toolName, StringResolver.ResolveString(194194287));
        try
        {
            ProcessRunner.RunProcess(startInfo, timeout, limit, toolName);
        }
        catch (Exception ex)
        {
            try
            {
                Directory.Delete(Path.GetDirectoryName(outputFile), true);
            }
            catch
            {
            }

            throw ex;
        }

        return new ProcessRunner.TempDirectoryReader(outputFile, Encoding.UTF8);
    }

    /// <summary>
    /// Builds twelve argument parts: a command prefix, the path, the output file, three flags as 1
    /// or 0 and the scale, with a separator between each. For example, true, false, true and a
    /// scale of 2.5 end the arguments with 1, 0, 1 and 2.5.
    /// </summary>
    public static ProcessRunner.TempDirectoryReader ExecuteWithScale(string path, bool firstFlag, bool secondFlag, bool thirdFlag, double scale, int timeout, double limit)
    {
        path = ProcessRunner.QuoteArgument(path);
        string outputFile = ProcessRunner.CreateTempWorkspace();
        var parts = new string[12];
        parts[0] = StringResolver.ResolveString(194194157);
        parts[1] = path;
        parts[2] = StringResolver.ResolveString(194124230);
        parts[3] = ProcessRunner.QuoteArgument(outputFile);
        parts[4] = StringResolver.ResolveString(194124230);
        parts[5] = (firstFlag ? 1 : 0).ToString();
        parts[6] = StringResolver.ResolveString(194124230);
        parts[7] = (secondFlag ? 1 : 0).ToString();
        parts[8] = StringResolver.ResolveString(194124230);
        parts[9] = (thirdFlag ? 1 : 0).ToString();
        parts[10] = StringResolver.ResolveString(194124230);
        // The scale is formatted with the invariant culture, so the decimal separator does not
        // follow the user's locale.
        parts[11] = scale.ToString(CultureInfo.InvariantCulture);
        ProcessStartInfo startInfo = ProcessRunner.CreateStartInfo(string.Concat(parts), toolName, StringResolver.ResolveString(194194287));
        try
        {
            ProcessRunner.RunProcess(startInfo, timeout, limit, toolName);
        }
        catch (Exception ex)
        {
            try
            {
                Directory.Delete(Path.GetDirectoryName(outputFile), true);
            }
            catch
            {
            }

            throw ex;
        }

        return new ProcessRunner.TempDirectoryReader(outputFile, Encoding.UTF8);
    }

    /// <summary>
    /// Same layout and failure cleanup as ExecuteWithScale, with its own command prefix and the
    /// offset as the last argument.
    /// </summary>
    public static ProcessRunner.TempDirectoryReader ExecuteWithOffset(string path, bool firstFlag, bool secondFlag, bool thirdFlag, double offset, int timeout, double limit)
    {
        path = ProcessRunner.QuoteArgument(path);
        string outputFile = ProcessRunner.CreateTempWorkspace();
        var parts = new string[12];
        parts[0] = StringResolver.ResolveString(194194147);
        parts[1] = path;
        parts[2] = StringResolver.ResolveString(194124230);
        parts[3] = ProcessRunner.QuoteArgument(outputFile);
        parts[4] = StringResolver.ResolveString(194124230);
        parts[5] = (firstFlag ? 1 : 0).ToString();
        parts[6] = StringResolver.ResolveString(194124230);
        parts[7] = (secondFlag ? 1 : 0).ToString();
        parts[8] = StringResolver.ResolveString(194124230);
        parts[9] = (thirdFlag ? 1 : 0).ToString();
        parts[10] = StringResolver.ResolveString(194124230);
        // The offset is formatted with the invariant culture, as the scale is.
        parts[11] = offset.ToString(CultureInfo.InvariantCulture);
        ProcessStartInfo startInfo = ProcessRunner.CreateStartInfo(string.Concat(parts), toolName, StringResolver.ResolveString(194194287));
        try
        {
            ProcessRunner.RunProcess(startInfo, timeout, limit, toolName);
        }
        catch (Exception ex)
        {
            try
            {
                Directory.Delete(Path.GetDirectoryName(outputFile), true);
            }
            catch
            {
            }

            throw ex;
        }

        return new ProcessRunner.TempDirectoryReader(outputFile, Encoding.UTF8);
    }

    /// <summary>
    /// Same twelve-part layout with a different prefix, but the last part is a fourth flag instead
    /// of a number.
    /// </summary>
    public static ProcessRunner.TempDirectoryReader ExecuteWithMode(string path, bool firstFlag, bool secondFlag, bool thirdFlag, bool fourthFlag, int timeout, double limit)
    {
        path = ProcessRunner.QuoteArgument(path);
        string outputFile = ProcessRunner.CreateTempWorkspace();
        var parts = new string[12];
        parts[0] = StringResolver.ResolveString(194194065);
        parts[1] = path;
        parts[2] = StringResolver.ResolveString(194124230);
        parts[3] = ProcessRunner.QuoteArgument(outputFile);
        parts[4] = StringResolver.ResolveString(194124230);
        parts[5] = (firstFlag ? 1 : 0).ToString();
        parts[6] = StringResolver.ResolveString(194124230);
        parts[7] = (secondFlag ? 1 : 0).ToString();
        parts[8] = StringResolver.ResolveString(194124230);
        parts[9] = (thirdFlag ? 1 : 0).ToString();
        parts[10] = StringResolver.ResolveString(194124230);
        parts[11] = (fourthFlag ? 1 : 0).ToString();
        ProcessStartInfo startInfo = ProcessRunner.CreateStartInfo(string.Concat(parts), toolName, StringResolver.ResolveString(194194287));
        try
        {
            ProcessRunner.RunProcess(startInfo, timeout, limit, toolName);
        }
        catch (Exception ex)
        {
            try
            {
                Directory.Delete(Path.GetDirectoryName(outputFile), true);
            }
            catch
            {
            }

            throw ex;
        }

        return new ProcessRunner.TempDirectoryReader(outputFile, Encoding.UTF8);
    }

    /// <summary>
    /// Passes only the command prefix, the quoted path and the quoted output file, with the same
    /// failure cleanup and reader handoff as the other methods.
    /// </summary>
    public static ProcessRunner.TempDirectoryReader ExecuteBasic(string path, int timeout, double limit)
    {
        path = ProcessRunner.QuoteArgument(path);
        string outputFile = ProcessRunner.CreateTempWorkspace();
        ProcessStartInfo startInfo = ProcessRunner.CreateStartInfo(StringResolver.ResolveString(194194053) + path + StringResolver.ResolveString(194124230) + ProcessRunner.QuoteArgument(outputFile), toolName, StringResolver.ResolveString(194194287));
        try
        {
            ProcessRunner.RunProcess(startInfo, timeout, limit, toolName);
        }
        catch (Exception ex)
        {
            try
            {
                Directory.Delete(Path.GetDirectoryName(outputFile), true);
            }
            catch
            {
            }

            throw ex;
        }

        return new ProcessRunner.TempDirectoryReader(outputFile, Encoding.UTF8);
    }
}
