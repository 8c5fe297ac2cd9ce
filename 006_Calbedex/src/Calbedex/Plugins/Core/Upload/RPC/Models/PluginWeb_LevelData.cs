/*
 * Carries the state of one level being mapped during upload: its elevation and view GUID, the
 * dropdown of levels on offer, the chosen level or a new level name, and flags for whether it was
 * mapped at first and whether no mapping was picked. Each value sits in a private field behind a
 * plain property, and nothing here validates a value or keeps one value in step with another.
 */
using Calbedex.Plugins.Core.Shared.Attributes;
using Calbedex.Plugins.Core.Shared.Models;

namespace Calbedex.Plugins.Core.Upload.RPC.Models
{
    internal class PluginWeb_LevelData : Plugin_AbstractData
    {
        private double _Elevation;
        public double Elevation
        {
            get => _Elevation;
            set => _Elevation = value;
        }
        private string _ViewGuid;
        public string ViewGuid
        {
            get => _ViewGuid;
            set => _ViewGuid = value;
        }
        private Core.RPC.CAD_Dropdown _CalbedexLevels;
        public Core.RPC.CAD_Dropdown CalbedexLevels
        {
            get => _CalbedexLevels;
            set => _CalbedexLevels = value;
        }
        /// <summary>
        /// Independent of SelectedCalbedexLevel, since nothing here stops both a new name and an
        /// existing level being set at once.
        /// </summary>
        private string _NewLevelName;
        public string NewLevelName
        {
            get => _NewLevelName;
            set => _NewLevelName = value;
        }

        private Core.RPC.ViewLevel _SelectedCalbedexLevel;
        public Core.RPC.ViewLevel SelectedCalbedexLevel
        {
            get => _SelectedCalbedexLevel;
            set => _SelectedCalbedexLevel = value;
        }
        private bool _IsMappedInitially;
        public bool IsMappedInitially { get => _IsMappedInitially; set => _IsMappedInitially = value; }

        /// <summary>
        /// Separate flag marking that no level was chosen, kept alongside SelectedCalbedexLevel
        /// rather than derived from it.
        /// </summary>
        private bool _NoLevelMappingSelected;

        public bool NoLevelMappingSelected { get => _NoLevelMappingSelected; set => _NoLevelMappingSelected = value; }
    }
}
