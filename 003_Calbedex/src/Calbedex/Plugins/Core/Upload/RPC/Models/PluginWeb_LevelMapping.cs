/*
 * Describes how one BoxLevel maps to a Calbedex level. The constructor copies the level's name,
 * GUID, elevation, source GUIDs and selected level, and records whether the level was already
 * mapped and whether it is skipped. The dropdown of candidate levels starts null and the new level
 * name unset, so callers fill them after construction.
 */
using Calbedex.Plugins.Core.Client.Build.Models.BoxCad;
using Calbedex.Plugins.Core.Shared.Models;
using System;

namespace Calbedex.Plugins.Core.Upload.RPC.Models
{
    internal class PluginWeb_LevelMapping : PluginWeb_LevelDataShared
    {
        private BoxPropertyDropdown _calbedexLevels;
        private string _newLevelName;
        private CalbedexLevel _selectedCalbedexLevel;
        private bool _isMappedInitially;

        /// <summary>
        /// IsChosenForExport is the inverse of level.IsSkipped(), and IsEnabled always starts false
        /// whatever the level says. SourceGuids shares the level's list reference rather than
        /// copying it.
        /// </summary>
        public PluginWeb_LevelMapping(BoxLevel level)
        {
            Name = level.Name;
            Guid = level.Guid;
            Elevation = level.Elevation;
            SourceGuids = level.SourceGuids;
            CalbedexLevels = null;
            SelectedCalbedexLevel = level.SelectedLevel;
            // Snapshots level.IsMapped() once, so later changes to SelectedCalbedexLevel do not
            // update this flag.
            IsMappedInitially = level.IsMapped();
            IsChosenForExport = !level.IsSkipped();
            IsEnabled = false;
        }

        public BoxPropertyDropdown CalbedexLevels
        {
            get => _calbedexLevels;
            set => _calbedexLevels = value;
        }

        public string NewLevelName
        {
            get => _newLevelName;
            set => _newLevelName = value;
        }

        public CalbedexLevel SelectedCalbedexLevel
        {
            get => _selectedCalbedexLevel;
            set => _selectedCalbedexLevel = value;
        }

        public bool IsMappedInitially
        {
            get => _isMappedInitially;
            set => _isMappedInitially = value;
        }
    }
}
