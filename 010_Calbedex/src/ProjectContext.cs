using System;
using System.Collections.Generic;
using Calbedex.Plugins.Core.Client.Shared.Models;
using Calbedex.Plugins.Core.Validation.VersionValidation;

/// <summary>
/// The host program and plugin version of this run, set by the version validation at start-up.
/// </summary>
internal static class ProjectContext
{
    private static CADVersion host;
    private static PluginVersion currentVersion;
    private static readonly string sessionId = DateTime.Now.ToString("yyyyMMdd-HHmmss");

    public static void SetVersions(CADVersion cadVersion, PluginVersion version)
    {
        host = cadVersion;
        currentVersion = version;
    }

    /// <summary>
    /// False until the start-up has recorded the host.
    /// </summary>
    public static bool IsInitialized()
    {
        return host != null;
    }

    public static PluginVersion GetCurrentVersion()
    {
        return currentVersion;
    }

    public static CadProgram GetCadProgram()
    {
        return host?.ProgramType ?? CadProgram.Unknown;
    }

    public static string GetProgramId()
    {
        return host?.MajorVersion;
    }

    public static string GetProgramName()
    {
        return host?.Name;
    }

    public static string GetBuildVersion()
    {
        return host?.BuildVersion;
    }

    public static string GetLanguage()
    {
        return host?.Language;
    }

    public static Dictionary<string, string> GetAdditionalLoggingHeaderInfo()
    {
        return host?.AdditionalLoggingHeaderInfo;
    }

    public static string GetPluginVersionText()
    {
        return currentVersion?.ToString();
    }

    /// <summary>
    /// Names this run's log files.
    /// </summary>
    public static string GetSessionId()
    {
        return sessionId;
    }

    /// <summary>
    /// The host's version and build, as the start recorded it ("21.0 / 1").
    /// </summary>
    public static string GetProgramVersion()
    {
        return host?.BuildVersion;
    }

    /// <summary>
    /// When this plug-in was built: its assembly file's date.
    /// </summary>
    public static string GetBuildDate()
    {
        return System.IO.File.GetLastWriteTimeUtc(typeof(ProjectContext).Assembly.Location).ToString("yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture);
    }
}
