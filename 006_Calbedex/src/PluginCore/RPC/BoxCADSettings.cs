/*
 * Carries per-project CAD upload settings for RPC exchange as plain get/set properties with no
 * logic of their own; the two allowed-extension lists stay null until a caller assigns them.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace PluginCore.RPC
{
    public class BoxCADSettings
    {
        public int ProjectID { get; set; }

        public bool HasBoxPage { get; set; }

        public bool UploadAllHiddden { get; set; }

        public bool BoxUploadRequired { get; set; }

        [DataMember(IsRequired = false)]
        public bool ShowUploadLogTextBox { get; set; }

        [DataMember(IsRequired = false)]
        public bool ShowPackages { get; set; }

        public List<string> AllowedDrawingExtension { get; set; }

        public List<string> AllowedModelExtension { get; set; }
    }
}
