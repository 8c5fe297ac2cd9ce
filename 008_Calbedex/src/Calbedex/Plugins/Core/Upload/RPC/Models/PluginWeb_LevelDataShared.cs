/*
 * Level fields shared by the creation and mapping models: enabled and export flags, elevation and
 * source guids.
 */
using Calbedex.Plugins.Core.Shared.Models;
using System.Collections.Generic;

namespace Calbedex.Plugins.Core.Upload.RPC.Models
{
    class PluginWeb_LevelDataShared : Plugin_AbstractData
    {
        /// <summary>
        /// Off by default; the mapping constructor also sets it to false explicitly.
        /// </summary>
        public bool IsEnabled { get; set; } = false;
        public bool IsChosenForExport { get; set; }
        public double Elevation { get; set; }
        public List<string> SourceGuids { get; set; }
    }
}
