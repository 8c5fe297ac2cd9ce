/*
 * Builds a level-mapping entry from a SourceLevel by copying its name, guid, elevation, source
 * guids and selected level. IsMappedInitially records whether the level was mapped when the entry
 * was built, and the export choice is the inverse of the level's exclusion. Each entry starts
 * disabled with no dropdown options, so CalbedexLevels must be assigned later.
 */
using Autodesk.Navisworks.Api;
using Calbedex.Plugins.Core.Client.Build.Models.BoxCad;
using System;

namespace Calbedex.Plugins.Core.Upload.RPC.Models
{
    internal class PluginWeb_LevelMapping : PluginWeb_LevelDataShared
    {
        public PluginWeb_LevelMapping( SourceLevel level)
        {
            base.Name         = level.Name;
            base.Guid         = level.Guid;
            base.Elevation    = level.GetElevation();
            base.SourceGuids  = level.SourceGuids;
            CalbedexLevels       = null;
            SelectedCalbedexLevel = level.CalbedexLevel;
            this.IsMappedInitially = level.IsMapped();
            this.IsChosenForExport = !level.IsExcluded();
            this.IsEnabled       = false;
        }

        public BoxPropertyDropdown CalbedexLevels         { get; set;}
        public string              NewLevelName        { get; set;}
        public CalbedexLevelSelection SelectedCalbedexLevel  { get; set;}
        public bool                IsMappedInitially   { get; set;}
    }
}
