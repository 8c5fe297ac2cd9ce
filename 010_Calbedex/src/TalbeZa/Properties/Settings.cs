/*
 * Keeps one process-wide settings instance wrapped by ApplicationSettingsBase.Synchronized, so
 * access to it is synchronized, and GetDefault returns that same instance on each call.
 */
using System.Configuration;

namespace TalbeZa.Properties
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "17.6.0.0")]
    internal sealed class Settings : global::System.Configuration.ApplicationSettingsBase
    {
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

        public static Settings GetDefault()
        {
            return defaultInstance;
        }
    }
}
