/*
 * Reports whether a version is valid, whether a newer one exists, and any extra information text.
 */
using System;

namespace PluginCore.RPC
{
    public class ResponseVersionInfo
    {
        public Boolean VersionValid { get; set; }

        public Boolean NewVersionAvailable { get; set; }

        public String ExtraInformation { get; set; }
    }
}
