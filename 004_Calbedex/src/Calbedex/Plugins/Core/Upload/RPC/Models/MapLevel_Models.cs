using System.Collections.Generic;
using Calbedex.Plugins.Core.Client.Build.Models.BoxCad;
using Calbedex.Plugins.Core.Shared.Models;
namespace Calbedex.Plugins.Core.Upload.RPC.Models
{
    internal class PluginWeb_LevelCreation : PluginWeb_LevelDataShared
    {
        public string SourceModelFileName { get; set; }
        public bool IsExisting { get; set; }
    }
    internal class PluginWeb_LevelMapping : PluginWeb_LevelDataShared
    {
        /// <summary>
        /// Seeds a mapping row from a level entry. The row starts disabled and with no dropdown
        /// options, so CalbedexLevels must be assigned before any choice is offered.
        /// </summary>
        public PluginWeb_LevelMapping(LevelEntry level)
        {
            this.Name = level.Name;
            this.Guid = level.Guid;
            this.Elevation = level.Elevation();
            this.SourceGuids = level.SourceGuids;
            this.CalbedexLevels = null;
            this.SelectedCalbedexLevel = level.MappedLevel;
            // Keeps the mapping state at load, separate from SelectedCalbedexLevel, which may
            // change later.
            this.IsMappedInitially = level.IsMapped();
            this.IsChosenForExport = !level.ToExport();
            this.IsEnabled = false;
        }
        public BoxPropertyDropdown CalbedexLevels { get; set; } = null;
        public string NewLevelName { get; set; } = "";
        public ProjectInfo SelectedCalbedexLevel { get; set; } = null;
        public bool IsMappedInitially { get; set; } = false;
    }
    internal class PluginWeb_LevelDataShared : Plugin_AbstractData
    {
        /// <summary>
        /// Defaults to enabled and exported; the mapping constructor overrides both.
        /// </summary>
        public bool IsEnabled { get; set; } = true;
        public bool IsChosenForExport { get; set; } = true;
        public double Elevation { get; set; }
        public List<string> SourceGuids { get; set; } = new List<string>();
    }
}
