/*
 * Holds the level state that PluginWeb_LevelCreation and PluginWeb_LevelMapping both inherit on
 * top of Plugin_AbstractData. This covers the enabled and chosen-for-export flags, an elevation
 * and a list of source GUIDs. Every field keeps its type default until a caller or subclass
 * constructor sets it.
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
        /// <summary>
        /// Not initialized, so it is null until set; PluginWeb_LevelMapping assigns the BoxLevel's
        /// list directly.
        /// </summary>
        private List<string> _sourceGuids;

        public bool IsEnabled
        {
            get => _isEnabled;
            set => _isEnabled = value;
        }

        public bool IsChosenForExport
        {
            get => _isChosenForExport;
            set => _isChosenForExport = value;
        }

        public double Elevation
        {
            get => _elevation;
            set => _elevation = value;
        }

        public List<string> SourceGuids
        {
            get => _sourceGuids;
            set => _sourceGuids = value;
        }
    }
}
