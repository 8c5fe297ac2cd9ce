/*
 * Reports whether a client version is valid and whether a newer one exists.
 */
namespace PluginCore.RPC
{
	public class ResponseVersionInfo
	{
		public bool VersionValid { get; set; }

		public bool NewVersionAvailable { get; set; }

		public string ExtraInformation { get; set; }
	}
}
