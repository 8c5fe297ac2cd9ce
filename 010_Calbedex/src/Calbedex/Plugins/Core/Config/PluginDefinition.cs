/*
 * Describes a plugin for one CadProgram at a given PluginVersion, with a keyed set of
 * configuration strings and a rule saying how that version is to be compared.
 */
using Calbedex.Plugins.Core.Client.Shared.Models;
using Calbedex.Plugins.Core.Validation.VersionValidation;

namespace Calbedex.Plugins.Core.Config
{
    internal class PluginDefinition
    {
        public enum PluginConfigurationValidity
        {
            VersionExactly,
            VersionOrHigher,
            VersionOrLower,
            HigherThanVersion,
            LowerThanVersion
        }

        public KeyedDictionary<string> PluginConfigurations = new KeyedDictionary<string>();

        public PluginDefinition(CadProgram type, PluginVersion version)
        {
            Type = type;
            Version = version;
        }

        public CadProgram Type 
        { 
            get;
            set; 
        }

        public PluginVersion Version
        {
            get;
            set;
        }

        /// <summary>
        /// The constructor does not set this, so it stays at VersionExactly, the enum's first and
        /// zero-valued member, until assigned.
        /// </summary>
        public PluginConfigurationValidity ConfigValidity
        {
            get;
            set;
        }
    }
}
