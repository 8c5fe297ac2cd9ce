/*
 * Holds the level fields shared by level creation and level mapping: enabled and export flags,
 * elevation and source guids, on top of the inherited name and guid.
 */
using Calbedex.Plugins.Core.Client.Build.Models.BoxCad;
using Calbedex.Plugins.Core.Shared.Models;
using System.Collections.Generic;

namespace Calbedex.Plugins.Core.Upload.RPC.Models
{
    internal class PluginWeb_LevelDataShared : Plugin_AbstractData
    {
        public bool         IsEnabled         { get; set;}
        public bool         IsChosenForExport { get; set; }
        public double       Elevation         { get; set;}
        public List<string> SourceGuids       { get; set;}
    }
}
