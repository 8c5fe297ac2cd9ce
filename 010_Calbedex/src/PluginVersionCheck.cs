/*
 * Decides whether the current plugin version may run by matching it against the licensed versions
 * held in configuration. ResolveState classifies the version. CheckVersion shows a dialog for each
 * state that needs the user and turns the state into a yes or no, opening a link if the user
 * accepts.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using Calbedex.Plugins.Core.Validation.VersionValidation;

internal static class PluginVersionCheck
{
    /// <summary>
    /// Opens the link with the operating system's default handler. An empty link is ignored and any
    /// failure to launch is swallowed.
    /// </summary>
    private static void OpenUrl(string url)
    {
        try
        {
            if (string.IsNullOrEmpty(url))
            {
                return;
            }
            Process.Start(new ProcessStartInfo(url) { UseShellExecute = true });
        }
        catch
        {
        }
    }

    public static bool CheckVersion(string url)
    {
        return CheckVersion(ProjectContext.GetCurrentVersion(), url);
    }

    /// <summary>
    /// Results by case: Outdated with OK and a link opens it and returns false. Outdated with
    /// Cancel or no link returns true. NotLicensed and NoLicenseData always return false. Any other
    /// state returns true only if it is Licensed.
    /// </summary>
    public static bool CheckVersion(PluginVersion version, string url)
    {
        VersionCheckResult result = ResolveState(version);
        switch (result.GetState())
        {
            case VersionState.Outdated:
            {
                string text = Messages.CompositeFromParams(new Messages.IMessage[] { Messages.Message194143775, Messages.Message194142659 }).Localize();
                string caption = Messages.Message194142680.Localize();
                if (Dispatcher2.ShowMessage(text, caption, MessageButtons.OKCancel, MessageIcon.Exclamation) == DialogResult.OK && !string.IsNullOrEmpty(url))
                {
                    OpenUrl(url);
                    return false;
                }
                break;
            }
            case VersionState.NotLicensed:
            {
                string text = Messages.CompositeFromParams(new Messages.IMessage[] { Messages.CreateFromPluginVersion(version), Messages.Message194142659 }).Localize();
                string caption = Messages.Message194142607.Localize();
                if (Dispatcher2.ShowMessage(text, caption, MessageButtons.OKCancel, MessageIcon.Exclamation) == DialogResult.OK && !string.IsNullOrEmpty(url))
                {
                    OpenUrl(url);
                }
                return false;
            }
            case VersionState.NoLicenseData:
            {
                string text = Messages.Message194142632.Localize();
                string caption = Messages.Message194149769.Localize();
                Dispatcher2.ShowMessage(text, caption, MessageButtons.OK, MessageIcon.Exclamation);
                return false;
            }
        }
        // Reached only by Outdated when the link was not opened, and by states that have no case
        // above.
        return result.GetState() == VersionState.Licensed || result.GetState() == VersionState.Outdated;
    }

    public static VersionCheckResult ResolveState()
    {
        return ResolveState(ProjectContext.GetCurrentVersion());
    }

    public static VersionCheckResult ResolveState(PluginVersion version)
    {
        return ResolveState(version, ConfigStore.GetLicensedVersions());
    }

    public static VersionCheckResult ResolveState(PluginVersion version, IReadOnlyList<PluginVersionKey> licensedVersions)
    {
        // The empty-list check comes before the version check, so it wins even for an invalid
        // version.
        if (licensedVersions.Count == 0)
        {
            return new VersionCheckResult(VersionState.NoLicenseData);
        }
        if (version == null || !version.IsValid)
        {
            Logger.LogFatal(string.Format(StringResolver.ResolveString(194184274), version), null);
            return new VersionCheckResult(VersionState.NotLicensed);
        }
        // Only the first matching key counts. When its Flag is set, the version is outdated rather
        // than unlicensed.
        PluginVersionKey match = licensedVersions.FirstOrDefault(key => key.Version == version);
        if (match != null)
        {
            if (!match.Flag)
            {
                return new VersionCheckResult(VersionState.Licensed);
            }
            return new VersionCheckResult(VersionState.Outdated);
        }
        return new VersionCheckResult(VersionState.NotLicensed);
    }
}
