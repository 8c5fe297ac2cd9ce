using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

internal partial class ProcessRunner
{
    public static string TempFolderOverride = null;

    private static string GetTempFolder()
    {
        return TempFolderOverride ?? Path.GetTempPath();
    }

    /// <summary>
    /// Polls every 250 ms. It returns true once the process has exited, and executionResult is then
    /// left as Running. It returns false after CheckLimits killed the process, with the reason in
    /// executionResult.
    /// </summary>
    public static bool WaitForProcess(Process process, int timeoutSeconds, double memoryLimit, out WaitResult executionResult)
    {
        executionResult = WaitResult.Running;
        DateTime now = DateTime.Now;
        DateTime deadline = now.AddSeconds(timeoutSeconds);
        while (true)
        {
            if (process.HasExited)
            {
                return true;
            }

            executionResult = CheckLimits(process, deadline, memoryLimit);
            if (executionResult != WaitResult.Running)
            {
                break;
            }

            Thread.Sleep(250);
        }

        return false;
    }

    public static async Task<(bool, WaitResult)> WaitForProcessAsync(Process process, int timeoutSeconds, double memoryLimit)
    {
        DateTime deadline = DateTime.Now.AddSeconds(timeoutSeconds);
        while (true)
        {
            if (process.HasExited)
            {
                return (true, WaitResult.Running);
            }

            WaitResult result = CheckLimits(process, deadline, memoryLimit);
            if (result != WaitResult.Running)
            {
                return (false, result);
            }

            await Task.Delay(250);
        }
    }

    /// <summary>
    /// memoryLimit is compared directly with PagedMemorySize64, so it is in bytes. Exceptions from
    /// Refresh or from reading memory are swallowed so that the timeout check still runs. A failing
    /// Kill is ignored, and the reason is reported anyway.
    /// </summary>
    private static WaitResult CheckLimits(Process process, DateTime deadline, double memoryLimit)
    {
        try
        {
            process.Refresh();
            if (process.PagedMemorySize64 > memoryLimit)
            {
                try
                {
                    process.Kill();
                }
                catch
                {
                }

                return WaitResult.MemoryExceeded;
            }
        }
        catch
        {
        }

        if (DateTime.Now >= deadline)
        {
            try
            {
                process.Kill();
            }
            catch
            {
            }

            return WaitResult.TimedOut;
        }

        return WaitResult.Running;
    }

    protected static ProcessCpuTimeException BuildProcessException(string message, string output, string arguments, Process process)
    {
        string str = BuildHelpText(arguments, output);
        TimeSpan totalProcessorTime = process.TotalProcessorTime;
        // Processor time is truncated to whole seconds.
        long seconds = (long)totalProcessorTime.TotalSeconds;
        return new ProcessCpuTimeException(message + str, seconds);
    }

    private static string BuildHelpText(string arguments, string output)
    {
        string text = StringResolver.ResolveString(194204393) + arguments + StringResolver.ResolveString(194135235);
        string version = StringResolver.ResolveString(194204306);
        if (output != null)
        {
            // When several lines match, the last one wins. If none match, the default text is
            // used.
            foreach (string line in output.Split(new char[1] { '\n' }, StringSplitOptions.RemoveEmptyEntries))
            {
                if (line.StartsWith(StringResolver.ResolveString(194204341)))
                {
                    version = line;
                }
            }
        }

        return text + version;
    }

    protected static ProcessStartInfo CreateStartInfo(string arguments, string fileName, string verb)
    {
        ProcessStartInfo processStartInfo = new ProcessStartInfo();
        processStartInfo.CreateNoWindow = true;
        processStartInfo.UseShellExecute = false;
        processStartInfo.FileName = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, fileName);
        processStartInfo.WindowStyle = ProcessWindowStyle.Hidden;
        processStartInfo.Arguments = arguments;
        processStartInfo.Verb = verb;
        processStartInfo.RedirectStandardOutput = true;
        return processStartInfo;
    }

    protected static StringBuilder StartCapturingOutput(Process process)
    {
        StringBuilder output = new StringBuilder();
        // The handler is attached before Start. e.Data is null when the stream ends, so that event
        // adds nothing.
        process.OutputDataReceived += delegate (object _, DataReceivedEventArgs e)
        {
            if (e.Data != null)
            {
                output.AppendLine(e.Data);
            }
        };
        process.Start();
        // Output is read asynchronously so a full pipe cannot block the child while it is being
        // polled.
        process.BeginOutputReadLine();
        return output;
    }

    protected static void ThrowOnExitCode(int exit_Code, string general, string arguments, string output)
    {
        if (exit_Code == 0)
        {
            return;
        }

        if (exit_Code == 10)
        {
            throw new Exception(general + StringResolver.ResolveString(194204322));
        }

        if (exit_Code == 11)
        {
            throw new Exception(general + StringResolver.ResolveString(194204260));
        }

        // This exit code raises NotSupportedException without the help text, unlike the generic
        // case below.
        if (exit_Code == -1073741819)
        {
            throw new NotSupportedException(StringResolver.ResolveString(194204222));
        }

        string str = general + StringResolver.ResolveString(194207187) + exit_Code;
        str += BuildHelpText(arguments, output);
        throw new Exception(str);
    }

    protected static void RunProcess(ProcessStartInfo process_Start_Info, int timeout, double max_Memsize_MB, string executable)
    {
        try
        {
            Process process = new Process();
            process.StartInfo = process_Start_Info;
            // Only the first whitespace-separated token of the arguments is passed on as the
            // command text.
            string command = process_Start_Info.Arguments.Split(Array.Empty<char>())[0];
            StringBuilder stringBuilder = StartCapturingOutput(process);
            string message = string.Empty;
            if (!WaitForProcess(process, timeout, max_Memsize_MB, out var result))
            {
                if (result == WaitResult.MemoryExceeded)
                {
                    // The byte limit is divided by 1,000,000 for display. A limit of 2e9 is shown
                    // as 2000.
                    message = executable + StringResolver.ResolveString(194207226) + (max_Memsize_MB / 1000000.0).ToString() + StringResolver.ResolveString(194207105);
                }

                if (result == WaitResult.TimedOut)
                {
                    message = executable + StringResolver.ResolveString(194207156) + timeout + StringResolver.ResolveString(194207041);
                }

                // This waits after the kill so the process has fully exited before its CPU time
                // and buffered output are read.
                process.WaitForExit();
                throw BuildProcessException(message, stringBuilder.ToString(), command, process);
            }

            process.WaitForExit();
            ThrowOnExitCode(process.ExitCode, executable, command, stringBuilder.ToString());
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    protected static Process StartProcess(ProcessStartInfo process_Start_Info)
    {
        Process result = default(Process);
        try
        {
            Process process = Process.Start(process_Start_Info);
            result = process;
        }
        catch (Exception ex)
        {
            throw ex;
        }

        return result;
    }

    protected static string QuoteArgument(string text)
    {
        string quote = StringResolver.ResolveString(194123554);
        return quote + text + StringResolver.ResolveString(194123554);
    }

    protected static string CreateTempWorkspace()
    {
        string folder = string.Empty;
        // Up to ten random names are tried. The first directory created is used. If all ten fail,
        // folder keeps the last candidate, or stays empty if no candidate was formed.
        for (int i = 0; i < 10; i++)
        {
            try
            {
                string candidate = Path.Combine(GetTempFolder(), Path.GetRandomFileName());
                folder = candidate;
                Directory.CreateDirectory(folder);
                break;
            }
            catch
            {
            }
        }

        return Path.Combine(folder, StringResolver.ResolveString(194207099));
    }

    protected static string CreateTempDirectory()
    {
        string folder = string.Empty;
        for (int i = 0; i < 10; i++)
        {
            try
            {
                string candidate = Path.Combine(GetTempFolder(), Path.GetRandomFileName());
                folder = candidate;
                Directory.CreateDirectory(folder);
                break;
            }
            catch
            {
            }
        }

        return folder;
    }

    public sealed partial class TempDirectoryReader : StreamReader
    {
        public override void Close()
        {
            // The file name is read before base.Close, because the stream is unusable afterwards.
            string text = (base.BaseStream as FileStream).Name;
            base.Close();
            try
            {
                string directoryName = Path.GetDirectoryName(text);
                // This deletes the whole folder containing the file, recursively. Any failure is
                // ignored so that Close never throws for cleanup.
                Directory.Delete(directoryName, true);
            }
            catch
            {
            }
        }
    }

    protected sealed partial class TempFileReader : StreamReader
    {
        public override void Close()
        {
            string text = (base.BaseStream as FileStream).Name;
            base.Close();
            try
            {
                // Only the file is removed. Deletion errors are ignored.
                File.Delete(text);
            }
            catch
            {
            }
        }
    }

    public sealed class ProcessCpuTimeException : Exception
    {
        public long CpuSeconds;

        public ProcessCpuTimeException(string message, long cpuSeconds)
            : base(message)
        {
            CpuSeconds = cpuSeconds;
        }

        public override string ToString()
        {
            return StringResolver.ResolveString(194204357) + CpuSeconds.ToString() + StringResolver.ResolveString(194204406) + base.ToString();
        }
    }
}
