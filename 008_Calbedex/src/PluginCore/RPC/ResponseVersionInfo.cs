/*
 * Reports a client version check as two independent flags, version valid and new version
 * available, plus free-text extra information. Both flags default to false.
 */
namespace PluginCore.RPC
{
	public class ResponseVersionInfo
	{
		private bool versionValid;

		private bool newVersionAvailable;

		private string extraInformation;

		public bool VersionValid
		{
			get
			{
				return versionValid;
			}
			set
			{
				versionValid = value;
			}
		}

		public bool NewVersionAvailable
		{
			get
			{
				return newVersionAvailable;
			}
			set
			{
				newVersionAvailable = value;
			}
		}

		public string ExtraInformation
		{
			get
			{
				return extraInformation;
			}
			set
			{
				extraInformation = value;
			}
		}
	}
}
