/*
 * Maps one level from a model copy onto a selectable target level. It carries the dropdown of
 * candidate levels, the chosen level and an optional new name.
 */
using System;
using Calbedex.Plugins.Core.Client.Build.Models.BoxCad;
using Calbedex.Plugins.Core.Shared.Models;

namespace Calbedex.Plugins.Core.Upload.RPC.Models
{
    class PluginWeb_LevelMapping : PluginWeb_LevelDataShared
    {
        /// <summary>
        /// Name and Guid are inherited from the base data. The dropdown starts null, and the copy's
        /// current location becomes the initial selection.
        /// </summary>
        public PluginWeb_LevelMapping(ModelCopy level) : base()
        {
            Name = level.Name;
            Guid = level.Guid;
            Elevation = level.GetElevation();
            SourceGuids = level.SourceGuids;

            CalbedexLevels = null;
            SelectedCalbedexLevel = level.Location;
            IsMappedInitially = level.GetReadOnly();
            // Pinned levels start out excluded from export, and read-only ones are flagged as
            // mapped initially.
            IsChosenForExport = !level.GetPinned();
            IsEnabled = false;
        }

        public BoxPropertyDropdown CalbedexLevels { get; set; }
        public string NewLevelName { get; set; }
        public CalbedexLevel SelectedCalbedexLevel { get; set; }
        public bool IsMappedInitially { get; set; }
    }
}
