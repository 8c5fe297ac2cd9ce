/*
 * Carries version validity and newer-version flags plus free-form extra information.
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
