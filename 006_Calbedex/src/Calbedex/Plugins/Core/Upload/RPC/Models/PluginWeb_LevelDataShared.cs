/*
 * Holds the fields common to level creation and level mapping on top of Plugin_AbstractData:
 * enabled and export flags, elevation and source GUIDs. SourceGuids has no initializer, so it
 * stays null until set.
 */
using Calbedex.Plugins.Core.Shared.Models;
using System.Collections.Generic;

namespace Calbedex.Plugins.Core.Upload.RPC.Models
{
    internal class PluginWeb_LevelDataShared : Plugin_AbstractData
    {
        private bool _isEnabled;
        private bool _isChosenForExport;
        private double _elevation;
        private List<string> _sourceGuids;

        public bool IsEnabled { get => _isEnabled; set => _isEnabled = value; }
        public bool IsChosenForExport { get => _isChosenForExport; set => _isChosenForExport = value; }
        public double Elevation { get => _elevation; set => _elevation = value; }
        public List<string> SourceGuids { get => _sourceGuids; set => _sourceGuids = value; }
    }
}
