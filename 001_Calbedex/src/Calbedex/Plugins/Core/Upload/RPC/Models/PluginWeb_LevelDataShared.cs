using System.Collections.Generic;
using Calbedex.Plugins.Core.Shared.Models;

namespace Calbedex.Plugins.Core.Upload.RPC.Models
{
    internal class PluginWeb_LevelDataShared : Plugin_AbstractData
    {
        public bool IsEnabled { get; set; }

        public bool IsChosenForExport { get; set; }

        public double Elevation { get; set; }

        /// <summary>
        /// List of all nwd level guids in the box.
        /// </summary>
        public List<string> SourceGuids { get; set; }
    }
}
