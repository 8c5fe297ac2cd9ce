/*
 * Describes one CAD program release: which program it is, its name, major and build version, its
 * language, and extra key-value entries for a logging header. All values are set in the
 * constructor and are read-only afterwards. The dictionary is the one exception, since its
 * contents can still change.
 */
using Calbedex.Plugins.Core.Client.Shared.Models;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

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
        /// Build version and language default to empty strings rather than null when they are not
        /// given.
        /// </summary>
        public CADVersion(CadProgram programType, string name, string majorVersion, string buildVersion = "", string language = "", Dictionary<string, string> additionalLoggingHeaderInfo = null)
        {
            this.programType = programType;
            this.majorVersion = majorVersion;
            this.name = name;
            this.buildVersion = buildVersion;
            this.language = language;
            // A null argument becomes a new empty dictionary, so AdditionalLoggingHeaderInfo is
            // never null. A dictionary that is passed in is stored as is, so later changes by the
            // caller show through here, and the other way round.
            this.additionalLoggingHeaderInfo = additionalLoggingHeaderInfo ?? new Dictionary<string, string>();
        }

        public CadProgram ProgramType => programType;
        public string Name => name;
        public string MajorVersion => majorVersion;
        public string BuildVersion => buildVersion;
        public string Language => language;
        public Dictionary<string, string> AdditionalLoggingHeaderInfo => additionalLoggingHeaderInfo;
    }
}
