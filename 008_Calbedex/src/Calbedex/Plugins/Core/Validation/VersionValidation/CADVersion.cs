/*
 * Immutable description of a CAD program's version: program type, name, major and build version,
 * locale and extra logging header entries. Versions are kept as text and never parsed or compared
 * here.
 */
using Calbedex.Plugins.Core.Client.Shared.Models;
using System.Collections.Generic;

namespace Calbedex.Plugins.Core.Validation.VersionValidation
{
    public class CADVersion
    {
        /// <summary>
        /// Build version and language default to empty strings, so callers that omit them get ""
        /// rather than null.
        /// </summary>
        public CADVersion(CadProgram programType, string name, string majorVersion, string buildVersion = "", string language = "", Dictionary<string, string> additionalLoggingHeaderInfo = null)
        {
            this.programType = programType;
            this.majorVersion = majorVersion;
            this.name = name;
            this.buildVersion = buildVersion;
            this.language = language;

            // A null argument becomes a new empty dictionary, so AdditionalLoggingHeaderInfo is
            // never null. A caller's dictionary is kept by reference, so changes the caller makes
            // to it later show up here.
            this.additionalLoggingHeaderInfo = additionalLoggingHeaderInfo != null ? additionalLoggingHeaderInfo : new Dictionary<string, string>();
        }

        private readonly CadProgram programType;
        public CadProgram ProgramType => this.programType;

        private readonly string name;
        public string Name => this.name;

        private readonly string majorVersion;
        public string MajorVersion => this.majorVersion;

        private readonly string buildVersion;
        public string BuildVersion => this.buildVersion;

        private readonly string language;
        /// <summary>
        /// Identifier for the language (Locale)
        /// </summary>
        public string Language => this.language;

        /// <summary>
        /// Only the reference is readonly; entries can still be added or removed through the
        /// property.
        /// </summary>
        private readonly Dictionary<string, string> additionalLoggingHeaderInfo;
        public Dictionary<string, string> AdditionalLoggingHeaderInfo => this.additionalLoggingHeaderInfo;
    }
}
