namespace Calbedex.Plugins.Core.Validation.VersionValidation
{
    using System.Collections.Generic;

    using Calbedex.Plugins.Core.Client.Shared.Models;
    using Calbedex.Plugins.Core.Upload.RPC.Models;

    /// <summary>
    /// Holds information about the version of the CAD program.
    /// </summary>
    public class CADVersion
    {
        private readonly CadProgram programType;
        private readonly string name;
        private readonly string majorVersion;
        private readonly string buildVersion;
        private readonly string language;
        private readonly Dictionary<string, string> additionalLoggingHeaderInfo;

        /// <summary>
        /// Initializes a new instance of the <see cref="CADVersion"/> class.
        /// </summary>
        /// <param name="programType">The type of CAD program.</param>
        /// <param name="name">The name.</param>
        /// <param name="majorVersion">Major version of the program.</param>
        /// <param name="buildVersion">The build version of the program.(optional).</param>
        /// <param name="language">The language in which the CAD program is running (optional).</param>
        public CADVersion(CadProgram programType, string name, string majorVersion, string buildVersion = "", string language = "", Dictionary<string, string> additionalLoggingHeaderInfo = null)
        {
            this.programType = programType;
            this.majorVersion = majorVersion;
            this.name = name;
            // Defaults to an empty string rather than null when omitted.
            this.buildVersion = buildVersion;
            this.language = language;
            // A null dictionary is replaced by an empty one, so AdditionalLoggingHeaderInfo is
            // never null and callers may add to it directly.
            this.additionalLoggingHeaderInfo = additionalLoggingHeaderInfo ?? new Dictionary<string, string>();
        }

        public CadProgram ProgramType => programType;

        public string Name => name;

        public string MajorVersion => majorVersion;

        public string BuildVersion => buildVersion;

        public string Language => language;

        /// <summary>
        /// Returns the stored dictionary itself, so changes made by a caller show up on this
        /// instance even though the field is readonly.
        /// </summary>
        public Dictionary<string, string> AdditionalLoggingHeaderInfo => additionalLoggingHeaderInfo;
    }
}
