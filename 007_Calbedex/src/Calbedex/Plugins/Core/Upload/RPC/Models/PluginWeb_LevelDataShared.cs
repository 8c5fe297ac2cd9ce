/*
 * Shared base for the level creation and level mapping models, adding enable, export choice,
 * elevation and source guid fields to Plugin_AbstractData.
 */
using Calbedex.Plugins.Core.Shared.Models;
using System.Collections.Generic;

namespace Calbedex.Plugins.Core.Upload.RPC.Models
{
    internal class PluginWeb_LevelDataShared : Plugin_AbstractData
    {
        public bool IsEnabled { get; set; }
        public bool IsChosenForExport { get; set; }
        public double Elevation { get; set; }
        public List<string> SourceGuids { get; set; }
    }
}
