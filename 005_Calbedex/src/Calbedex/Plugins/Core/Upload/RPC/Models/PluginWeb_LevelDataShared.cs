/*
 * Level fields shared by level creation and level mapping: the enabled and export flags, the
 * elevation and a list of source GUIDs.
 */
using Calbedex.Plugins.Core.Shared.Models;
using System.Collections.Generic;

namespace Calbedex.Plugins.Core.Upload.RPC.Models
{
    class PluginWeb_LevelDataShared : Plugin_AbstractData
    {
        #region Properties (4) 

        public bool IsEnabled { get; set; }

        public bool IsChosenForExport { get; set; }

        public double Elevation { get; set; }

        public List<string> SourceGuids { get; set; }

        #endregion Properties 
    }
}
