/*
 * Pairs a CAD program type with a plugin version. It also holds a list of configuration strings
 * and the rule for how that version is compared.
 */
using Calbedex.Plugins.Core.Client.Shared.Models;
using Calbedex.Plugins.Core.Validation.VersionValidation;

namespace Calbedex.Plugins.Core.Config
{
    internal class PluginDefinition
    {
        /// <summary>
        /// Exact match, inclusive bounds (OrHigher, OrLower) and exclusive bounds (HigherThan,
        /// LowerThan).
        /// </summary>
        public enum PluginConfigurationValidity
        {
            VersionExactly,
            VersionOrHigher,
            VersionOrLower,

            HigherThanVersion,
            LowerThanVersion
        }

        public PluginDefinition(CadProgram type, PluginVersion version)
        {
            Type = type;
            Version = version;
        }

        public CadProgram Type { get; set; }
        public PluginVersion Version { get; set; }
        /// <summary>
        /// Public field, initialized so it is non-null until reassigned.
        /// </summary>
        public ConfigurationList<string> PluginConfigurations = new ConfigurationList<string>();
        /// <summary>
        /// Defaults to VersionExactly, the zero value, when never set.
        /// </summary>
        public PluginConfigurationValidity ConfigValidity { get; set; }
    }
}
