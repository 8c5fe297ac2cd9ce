using System.Net;
using System.Security.Cryptography;
using System;
using System.Diagnostics;
using System.IO;
using System.Net.Http;
using System.Threading;
using Microsoft.Win32;

public static partial class WebView2Installer
{
    /// <summary>
    /// Both paths are resolved once, when the type is first used.
    /// </summary>
    private static string RegistryPathBuildA = StringResolver.ResolveString(194218591);
    private static string RegistryPathBuildB = StringResolver.ResolveString(194218558);

    public static bool IsRuntimeInstalled()
    {
        RegistryKey buildB = null;
        bool found = false;
        // Three checks in turn: the machine-wide 64-bit registry view, then the current user's,
        // then the runtime loader. Any one of them is enough.
        using (RegistryKey buildA = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64))
        {
            buildB = buildA.OpenSubKey(RegistryPathBuildA);
            try
            {
                // The value must be present and also non-empty. A key with an empty value counts
                // as not installed.
                found = !(buildB == null) && buildB.GetValue(StringResolver.ResolveString(194229737)) != null &&
                        buildB.GetValue(StringResolver.ResolveString(194229737)).ToString() != string.Empty;
            }
            finally
            {
                buildB?.Dispose();
            }
        }

        if (!found)
            using (RegistryKey buildA = RegistryKey.OpenBaseKey(RegistryHive.CurrentUser, RegistryView.Registry64))
            using (var buildB1 = buildA.OpenSubKey(RegistryPathBuildB))
            {
                found = !(buildB1 == null) && buildB1.GetValue(StringResolver.ResolveString(194229737)) != null &&
                        buildB1.GetValue(StringResolver.ResolveString(194229737)).ToString() != string.Empty;
            }

        if (!found)
            try
            {
                // Only whether this call throws matters; the version string it returns is ignored,
                // and any exception counts as not installed.
                Microsoft.Web.WebView2.Core.CoreWebView2Environment.GetAvailableBrowserVersionString();
                found = true;
            }
            catch (Exception)
            {
                found = false;
            }

        return found;
    }

    public static bool DownloadAndRunInstaller(Action<string, Exception> errorCallback)
    {
        int tempRandValue;
        string tempWebView2Filepath;
        WebClient wc;
        try
        {
            var tempFolder = Path.GetTempPath();

            var webView2filename = StringResolver.ResolveString(194229730);

            var randomBytes = new byte[4];
            using (var rng = RandomNumberGenerator.Create())
                rng.GetBytes(randomBytes);
            // The suffix is always six digits, 100000 to 999999. For example, 1000000 % 900000 =
            // 100000, which gives 200000.
            tempRandValue = 100000 + (int)(BitConverter.ToUInt32(randomBytes, 0) % 900000);
            tempWebView2Filepath = tempFolder + webView2filename + tempRandValue + StringResolver.ResolveString(194229640);

            wc = new WebClient();

            int exitCode;
            try
            {
                try
                {
                    try
                    {
                        var installerData = wc.DownloadData(new Uri(StringResolver.ResolveString(194229635)));
                        // CreateNew fails instead of overwriting when a file of that name already
                        // exists; that failure surfaces as InstallerException.
                        using (var output = new FileStream(tempWebView2Filepath, FileMode.CreateNew, FileAccess.Write, FileShare.None))
                        {
                            output.Write(installerData, 0, installerData.Length);
                            // Flush(true) puts the bytes on disk before the file is run.
                            output.Flush(true);
                        }

                        // The read handle stays open while the installer runs, so no other writer
                        // can replace the file between writing it and starting it.
                        using (new FileStream(tempWebView2Filepath, FileMode.Open, FileAccess.Read, FileShare.Read))
                        {
                            var proc = Process.Start(new ProcessStartInfo
                            {
                                UseShellExecute = true,
                                FileName = tempWebView2Filepath
                            });
                            // Waits with no timeout, however long the installer takes.
                            proc.WaitForExit();

                            exitCode = proc.ExitCode;
                        }
                    }
                    catch (Exception ex)
                    {
                        // Every download, write or run failure becomes InstallerException. The
                        // outer catch reports its inner message and opens the download page.
                        throw new InstallerException(StringResolver.ResolveString(194229579), ex);
                    }
                }
                finally
                {
                    // The temporary installer is deleted whether the run succeeded or failed.
                    if (File.Exists(tempWebView2Filepath))
                        File.Delete(tempWebView2Filepath);
                }
            }
            finally
            {
                wc.Dispose();
            }

            // Success is judged by checking again for an installed runtime, not by the exit code;
            // the exit code only goes into the error message.
            if (!IsRuntimeInstalled())
            {
                OpenWebView2GetWebpage();
                var fmt = string.Format(StringResolver.ResolveString(194229611), exitCode);
                errorCallback(StringResolver.ResolveString(194229529) + fmt, null);
                return false;
            }
        }
        catch (InstallerException e)
        {
            errorCallback(StringResolver.ResolveString(194229467) + e.InnerException?.Message + StringResolver.ResolveString(194229477), e);
            OpenWebView2GetWebpage();
            return false;
        }
        catch (Exception e)
        {
            // Failures outside the download-and-run step are reported without opening the download
            // page.
            errorCallback(StringResolver.ResolveString(194229380) + e.Message, e);
            return false;
        }

        return true;
    }

    private static void OpenWebView2GetWebpage()
    {
        var proc = Process.Start(new ProcessStartInfo
        {
            FileName = StringResolver.ResolveString(194229331),
            UseShellExecute = true
        });
    }
}

/// <summary>
/// The browser runtime installer could not be run.
/// </summary>
internal sealed class InstallerException : Exception
{
    public InstallerException(string message, Exception innerException) : base(message, innerException)
    {
    }
}
