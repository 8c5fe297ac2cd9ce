/*
 * Carries a version check answer as two independent flags plus optional text. Nothing ties the
 * flags together, so any combination can be stored.
 */
namespace Calbedex.Plugins.Core.RPC
{
	public class ResponseVersionInfo
	{
		public bool VersionValid
		{
			get
			{
				return this._versionValid;
			}
			set
			{
				this._versionValid = value;
			}
		}

		public bool NewVersionAvailable
		{
			get
			{
				return this._newVersionAvailable;
			}
			set
			{
				this._newVersionAvailable = value;
			}
		}

		public string ExtraInformation
		{
			get
			{
				return this._extraInformation;
			}
			set
			{
				this._extraInformation = value;
			}
		}

		private bool _versionValid;

		private bool _newVersionAvailable;

		private string _extraInformation;
	}
}
