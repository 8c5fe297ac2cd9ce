/*
 * Describes one installed CAD program version: its program type, name, major and build versions,
 * language and extra key-value entries for logging headers. All values are fixed in the
 * constructor and exposed as read-only properties.
 */
namespace Calbedex.Plugins.Core.Validation.VersionValidation
{
	using Calbedex.Plugins.Core.Client.Shared.Models;
	using System.Collections.Generic;

	public class CADVersion
	{
		private readonly CadProgram _ProgramType;

		private readonly string _Name;

		private readonly string _MajorVersion;

		private readonly string _BuildVersion;

		private readonly string _Language;

		private readonly Dictionary<string, string> _AdditionalLoggingHeaderInfo;

		/// <summary>
		/// Build version and language default to empty strings when not given, so they are never
		/// null unless a caller passes null explicitly.
		/// </summary>
		public CADVersion(CadProgram programType, string name, string majorVersion, string buildVersion = "", string language = "", Dictionary<string, string> additionalLoggingHeaderInfo = null)
		{
			this._ProgramType = programType;
			this._MajorVersion = majorVersion;
			this._Name = name;
			this._BuildVersion = buildVersion;
			this._Language = language;
			// A missing dictionary becomes an empty one, so AdditionalLoggingHeaderInfo is not
			// null and callers can enumerate it directly.
			this._AdditionalLoggingHeaderInfo = additionalLoggingHeaderInfo ?? new Dictionary<string, string>();
		}

		public CadProgram ProgramType => this._ProgramType;

		public string Name => this._Name;

		public string MajorVersion => this._MajorVersion;

		public string BuildVersion => this._BuildVersion;

		public string Language => this._Language;

		/// <summary>
		/// Returns the same dictionary instance that is stored, so entries added through this
		/// property change this version object.
		/// </summary>
		public Dictionary<string, string> AdditionalLoggingHeaderInfo => this._AdditionalLoggingHeaderInfo;
	}
}
