/*
 * Response telling whether a version is valid and whether a newer one exists, plus free text.
 */
namespace Calbedex.Plugins.Core.RPC
{
    public class ResponseVersionInfo
    {
        public bool VersionValid { get; set; }

        public bool NewVersionAvailable { get; set; }

        public string ExtraInformation { get; set; }
    }
}
