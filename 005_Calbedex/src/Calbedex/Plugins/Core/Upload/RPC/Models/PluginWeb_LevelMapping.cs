/*
 * Builds a level mapping row from a BoxLevelSource, copying its name, guid, elevation, source
 * GUIDs, selected Calbedex level and initial mapping flag.
 */
using Calbedex.Plugins.Core.Client.Build.Models.BoxCad;
using Calbedex.Plugins.Core.Shared.Models;
using Calbedex.Plugins.Core.Upload.RPC.Models;
using System;

namespace Calbedex.Plugins.Core.Upload.RPC.Models
{
    class PluginWeb_LevelMapping : PluginWeb_LevelDataShared
    {
        #region Constructors (1) 

        public PluginWeb_LevelMapping(BoxLevelSource level)
        {
            Name = level.Name;
            Guid = level.Guid;
            Elevation = level.Elevation;
            SourceGuids = level.SourceGuids;

            // The dropdown of Calbedex levels starts as null, and NewLevelName is left unset;
            // neither value comes from the source level.
            CalbedexLevels = null;
            SelectedCalbedexLevel = level.SelectedCalbedexLevel;
            IsMappedInitially = level.IsMappedInitially;

            // The export choice is the inverse of IsIgnored, while IsEnabled always starts as
            // false.
            IsChosenForExport = !level.IsIgnored;
            IsEnabled = false;
        }

        #endregion Constructors 

        #region Properties (4) 

        public BoxPropertyDropdown CalbedexLevels { get; set; }

        public string NewLevelName { get; set; }

        public CalbedexLevel SelectedCalbedexLevel { get; set; }

        public bool IsMappedInitially { get; set; }


        #endregion Properties 
    }
}
