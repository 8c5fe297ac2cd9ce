using Calbedex.Plugins.Core.Client.Shared.Models;
using Calbedex.Plugins.Core.Validation.VersionValidation;

namespace Calbedex.Plugins.Core.Config
{
    /// <summary>
    /// Ties one CAD program and add-in version to the configuration entries that apply to it.
    /// </summary>
    internal class PluginDefinition
    {
        public CadProgram Type { get; set; }
        /// <summary>
        /// Set when the object is created, so callers can add entries without a null check.
        /// </summary>
        public ConfigCollection<string> PluginConfigurations = new ConfigCollection<string>();
        public PluginVersion Version { get; set; }
        /// <summary>
        /// Never set by the constructor, so it reads as VersionExactly, the first enum member,
        /// until assigned.
        /// </summary>
        public PluginConfigurationValidity ConfigValidity { get; set; }

        /// <summary>
        /// Type and version are required here, while ConfigValidity and the entries are filled in
        /// afterwards.
        /// </summary>
        public PluginDefinition(CadProgram type, PluginVersion version)
        {
            Type = type;
            Version = version;
        }

        /// <summary>
        /// Defines which versions should be checked in the PluginConfigs.
        /// <br></br>
        /// Example: A plugin definition which exists in a Plugin Config version 1.6.0
        /// <see cref="VersionExactly"/> will yield true only if the plugin version is 1.6.0
        /// <see cref="VersionOrHigher"/> will yield true if the plugin version is 1.6.0 or higher (1.7.0, 1.8.0... 2.0.0)
        /// <see cref="VersionOrLower"/> will yield true if the plugin version is 1.6.0 or lower (...1.4.0, 1.5.0, 1.6.0)
        /// <see cref="HigherThanVersion"/> will yield true if the plugin version is 1.7.0 or higher (1.7.0, 1.8.0... 2.0.0)
        /// <see cref="LowerThanVersion"/> will yield true if the plugin version is 1.5.0 or lower (...1.4.0, 1.5.0)
        /// </summary>
        public enum PluginConfigurationValidity
        {
            /// <summary>
            /// Checks the defined versions in the config and if the plugin version is equal to one defined, it will yield true.
            /// </summary>
            VersionExactly,
            /// <summary>
            /// Checks the defined versions in the config and if the plugin version is equal to or higher than the one defined, it will yield true.
            /// </summary>
            VersionOrHigher,
            /// <summary>
            /// Checks the defined versions in the config and if the plugin version is equal to or lower than the one defined, it will yield true.
            /// </summary>
            VersionOrLower,
            /// <summary>
            /// Checks the defined versions in the config and if the plugin version is higher than the one defined, it will yield true.
            /// </summary>
            HigherThanVersion,
            /// <summary>
            /// Checks the defined versions in the config and if the plugin version is lower than the one defined, it will yield true.
            /// </summary>
            LowerThanVersion
        }
    }
}
