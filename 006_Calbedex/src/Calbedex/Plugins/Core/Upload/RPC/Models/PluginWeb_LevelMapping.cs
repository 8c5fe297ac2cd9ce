/*
 * Builds the mapping of one box level to a Calbedex level from a BoxLevel, copying its name, GUID,
 * elevation, source GUIDs, preselected FM level and mapped state. NewLevelName is not set by the
 * constructor, so it starts null.
 */
using Calbedex.Plugins.Core.Client.Build.Models.BoxCad;

namespace Calbedex.Plugins.Core.Upload.RPC.Models
{
    internal class PluginWeb_LevelMapping : PluginWeb_LevelDataShared
    {
        private BoxPropertyDropdown _calbedexLevels;
        private string _newLevelName;
        private CalbedexLevel _selectedCalbedexLevel;
        private bool _isMappedInitially;

        /// <summary>
        /// Starts each mapping disabled and with no dropdown loaded. CalbedexLevels must be filled
        /// before the selection can be shown.
        /// </summary>
        public PluginWeb_LevelMapping(BoxLevel level)
        {
            Name = level.Name;
            Guid = level.Guid;
            Elevation = level.Elevation();
            SourceGuids = level.SourceGuids;
            CalbedexLevels = null;
            // The preselected level is copied even though the dropdown is still null, so a
            // selection can exist before its options do.
            SelectedCalbedexLevel = level.SelectedFMLevel;
            IsMappedInitially = level.IsMapped();
            // The export choice is the inverse of the level's flag: DontExport true gives
            // IsChosenForExport false.
            IsChosenForExport = !level.DontExport();
            IsEnabled = false;
        }

        public BoxPropertyDropdown CalbedexLevels { get => _calbedexLevels; set => _calbedexLevels = value; }
        public string NewLevelName { get => _newLevelName; set => _newLevelName = value; }
        public CalbedexLevel SelectedCalbedexLevel { get => _selectedCalbedexLevel; set => _selectedCalbedexLevel = value; }
        public bool IsMappedInitially { get => _isMappedInitially; set => _isMappedInitially = value; }
    }
}
