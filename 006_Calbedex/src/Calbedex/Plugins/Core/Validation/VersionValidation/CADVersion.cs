/*
 * Describes a CAD program version: program type, name, major and build version, language and extra
 * key-value entries. All of these are set once in the constructor.
 */
using System.Collections.Generic;

using Calbedex.Plugins.Core.Client.Shared.Models;

namespace Calbedex.Plugins.Core.Validation.VersionValidation
{
    public class CADVersion
    {
        private readonly CadProgram n_programType;
        private readonly string n_name;
        private readonly string n_majorVersion;
        private readonly string n_buildVersion;
        private readonly string n_language;
        private readonly Dictionary<string, string> n_additionalLoggingHeaderInfo;

        /// <summary>
        /// Only omitted arguments get defaults. Leaving out buildVersion or language stores an
        /// empty string, but passing null stores null. A null or omitted dictionary becomes a new
        /// empty one, so AdditionalLoggingHeaderInfo is never null.
        /// </summary>
        public CADVersion(CadProgram programType, string name, string majorVersion, string buildVersion = "", string language = "",
                          Dictionary<string, string> additionalLoggingHeaderInfo = null)
        {
            n_programType = programType;
            n_name = name;
            n_majorVersion = majorVersion;
            n_buildVersion = buildVersion;
            n_language = language;
            n_additionalLoggingHeaderInfo = additionalLoggingHeaderInfo ?? new Dictionary<string, string>();
        }

        public CadProgram ProgramType
        {
            get { return n_programType; }
        }

        public string Name
        {
            get { return n_name; }
        }

        public string MajorVersion
        {
            get { return n_majorVersion; }
        }

        public string BuildVersion
        {
            get { return n_buildVersion; }
        }

        public string Language
        {
            get { return n_language; }
        }

        /// <summary>
        /// Returns the stored dictionary itself, and readonly fixes only the reference, so entries
        /// can still be added here or by the caller that passed it in.
        /// </summary>
        public Dictionary<string, string> AdditionalLoggingHeaderInfo
        {
            get { return n_additionalLoggingHeaderInfo; }
        }
    }
}
