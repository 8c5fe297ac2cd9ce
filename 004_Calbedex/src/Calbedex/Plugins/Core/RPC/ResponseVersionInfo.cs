/*
 * Carries two version flags and a free-text extra information string; no behavior.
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
