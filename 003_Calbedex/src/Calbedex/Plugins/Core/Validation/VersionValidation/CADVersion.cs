/*
 * Describes a CAD program version by its program type, name, major and build versions, language
 * and extra key/value pairs for a logging header. Every value is set once in the constructor and
 * exposed through a get-only property.
 */
using System.Collections.Generic;
using Calbedex.Plugins.Core.Client.Shared.Models;

namespace Calbedex.Plugins.Core.Validation.VersionValidation
{
    public class CADVersion
    {
        private readonly CadProgram _programType;
        private readonly string _name;
        private readonly string _majorVersion;
        private readonly string _buildVersion;
        private readonly string _language;
        private readonly Dictionary<string, string> _additionalLoggingHeaderInfo;

        /// <summary>
        /// Build version and language default to empty strings, so a caller passing only program,
        /// name and major version gets "" rather than null for them.
        /// </summary>
        public CADVersion(CadProgram programType, string name, string majorVersion, string buildVersion = "",
            string language = "", Dictionary<string, string> additionalLoggingHeaderInfo = null)
        {
            _programType = programType;
            _majorVersion = majorVersion;
            _name = name;
            _buildVersion = buildVersion;
            _language = language;
            // A null dictionary becomes a new empty one, so AdditionalLoggingHeaderInfo never
            // returns null; a passed dictionary is stored as is, not copied.
            _additionalLoggingHeaderInfo = additionalLoggingHeaderInfo ?? new Dictionary<string, string>();
        }

        public CadProgram ProgramType => _programType;

        public string Name => _name;

        public string MajorVersion => _majorVersion;

        public string BuildVersion => _buildVersion;

        public string Language => _language;

        /// <summary>
        /// Returns the stored dictionary itself, so entries added through this property change this
        /// object's header info.
        /// </summary>
        public Dictionary<string, string> AdditionalLoggingHeaderInfo => _additionalLoggingHeaderInfo;
    }
}
