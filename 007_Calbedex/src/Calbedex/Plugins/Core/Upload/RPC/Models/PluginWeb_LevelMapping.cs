/*
 * Builds a level mapping row from a BoxLevel. The constructor copies name, guid, drawn elevation,
 * source guids and the current level token, works out the mapped and export flags, and leaves the
 * row disabled with no dropdown.
 */
using Calbedex.Plugins.Core.Client.Build.Models;
using Calbedex.Plugins.Core.Client.Build.Models.BoxCad;
using Calbedex.Plugins.Core.Client.Shared.Models;
using System;

namespace Calbedex.Plugins.Core.Upload.RPC.Models
{
    internal class PluginWeb_LevelMapping : PluginWeb_LevelDataShared
    {
        public BoxPropertyDropdown CalbedexLevels { get; set; }
        public string NewLevelName { get; set; }
        public CalbedexLevel SelectedCalbedexLevel { get; set; }
        public bool IsMappedInitially { get; set; }

        public PluginWeb_LevelMapping(BoxLevel level)
        {
            Name = level.Name;
            Guid = level.Guid;
            Elevation = level.GetDrawnElevation();
            SourceGuids = level.SourceGuids;
            // The dropdown options and IsEnabled are not filled here and stay null and false until
            // assigned later.
            CalbedexLevels = null;
            SelectedCalbedexLevel = level.CalbedexToken;
            IsMappedInitially = level.IsMappedInitially();
            // Export is chosen unless the level is flagged to be ignored for export.
            IsChosenForExport = !level.IgnoreForExport();
            IsEnabled = false;
        }
    }
}
