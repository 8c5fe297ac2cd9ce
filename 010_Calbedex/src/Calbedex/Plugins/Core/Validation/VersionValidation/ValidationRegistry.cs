using System;

namespace Calbedex.Plugins.Core.Validation.VersionValidation
{
    /// <summary>
    /// Runs the start-up checks. The version check records the host and the plugin version for the
    /// rest of the program, then checks the plugin version against the versions licensed for the
    /// host program; a refused version stops the start.
    /// </summary>
    internal static class ValidationRegistry
    {
        public static void VersionValidation(CADVersion host, PluginVersion version)
        {
            ProjectContext.SetVersions(host, version);
            if (!PluginVersionCheck.CheckVersion(version, null))
            {
                throw new NotSupportedException("Plugin version " + version + " refused for " + host.Name + " " + host.MajorVersion);
            }
        }
    }
}
