/*
 * Holds fixed identity data for a CAD program version: program type, name, major and build
 * version, language and extra logging header entries. The constructor sets every value, and
 * read-only properties expose them.
 */
using System.Collections.Generic;
using Calbedex.Plugins.Core.Client.Shared.Models;

namespace Calbedex.Plugins.Core.Validation.VersionValidation
{
    public class CADVersion
    {
        private readonly CadProgram programType;
        private readonly string name;
        private readonly string majorVersion;
        private readonly string buildVersion;
        private readonly string language;
        private readonly Dictionary<string, string> additionalLoggingHeaderInfo;

        /// <summary>
        /// Build version and language default to empty strings rather than null when omitted.
        /// </summary>
        public CADVersion(CadProgram programType, string name, string majorVersion, string buildVersion = "", string language = "", Dictionary<string,string> additionalLoggingHeaderInfo = null)
        {
            this.programType = programType;
            this.majorVersion = majorVersion;
            this.name = name;
            this.buildVersion = buildVersion;
            this.language = language;
            // A null dictionary becomes a new empty one, so AdditionalLoggingHeaderInfo is never
            // null; a given dictionary is stored by reference, not copied.
            this.additionalLoggingHeaderInfo = additionalLoggingHeaderInfo ?? new Dictionary<string, string>();
        }

        public CadProgram ProgramType => this.programType;

        public string Name => this.name;

        public string MajorVersion => this.majorVersion;

        public string BuildVersion => this.buildVersion;

        public string Language => this.language;

        /// <summary>
        /// The field is readonly but the dictionary is not, so callers can still add or remove
        /// entries through this property.
        /// </summary>
        public Dictionary<string, string> AdditionalLoggingHeaderInfo => this.additionalLoggingHeaderInfo;
    }
}
