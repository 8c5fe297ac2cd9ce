/*
 * Turns a source level into the level-mapping record the server reads, copying its name, guid,
 * millimetre elevation, source guids, selected level and initial-mapping state.
 */
using Calbedex.Plugins.Core.Client.Build.Models.BoxCad;

namespace Calbedex.Plugins.Core.Upload.RPC.Models
{
    /// <summary>
    /// This class is for the server to read relating to level mapping.
    /// </summary>
    internal class PluginWeb_LevelMapping : PluginWeb_LevelDataShared
    {
        public PluginWeb_LevelMapping(SourceLevel level)
        {
            Name = level.Name;
            Guid = level.Guid;
            Elevation = level.ElevationInMM;
            SourceGuids = level.ModelNWDGuids;
            // Not filled here; the dropdown stays null until it is set.
            CalbedexLevels = null;
            SelectedCalbedexLevel = level.SelectedCalbedexLevel;
            IsMappedInitially = level.IsMappedInitially();
            // Negated, so a level counts as chosen unless the source reports it as not chosen.
            IsChosenForExport = !level.IsNotChosenForExport();
            IsEnabled = false;
        }

        public BoxPropertyDropdown CalbedexLevels { get; set; }

        public string NewLevelName { get; set; }

        public CalbedexLevel SelectedCalbedexLevel { get; set; }

        public bool IsMappedInitially { get; set; }
    }
}
