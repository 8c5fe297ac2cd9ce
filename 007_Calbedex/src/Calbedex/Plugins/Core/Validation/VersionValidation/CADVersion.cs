/*
 * Immutable record describing a CAD program: type, name, major and build version, language and
 * extra logging header entries, all fixed at construction and read back through getter-only
 * properties.
 */
using System.Collections.Generic;
using Calbedex.Plugins.Core.Client.Shared;
using Calbedex.Plugins.Core.Client.Shared.Models;
using Calbedex.Plugins.Core.Upload.RPC.Models;
using Calbedex.Plugins.Core.Validation.VersionValidation;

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
        /// Build version and language default to empty strings, and a null header dictionary is
        /// replaced with a new empty one, so AdditionalLoggingHeaderInfo is never null.
        /// </summary>
        public CADVersion(CadProgram programType, string name,
        string majorVersion, string buildVersion = "", string language = "", Dictionary<string, string> additionalLoggingHeaderInfo = null)
        {
            _programType = programType;
            _majorVersion = majorVersion;
            _name = name;
            _buildVersion = buildVersion;
            _language = language;
            _additionalLoggingHeaderInfo = additionalLoggingHeaderInfo ?? new Dictionary<string, string>();
        }

        public CadProgram ProgramType { get { return _programType; } }
        public string Name { get { return _name; } }
        public string MajorVersion { get { return _majorVersion; } }
        public string BuildVersion { get { return _buildVersion; } }
        public string Language { get { return _language; } }
        /// <summary>
        /// Returns the stored dictionary itself, so callers can still add or change entries even
        /// though the field is readonly.
        /// </summary>
        public Dictionary<string, string> AdditionalLoggingHeaderInfo { get { return _additionalLoggingHeaderInfo; } }
    }
}
