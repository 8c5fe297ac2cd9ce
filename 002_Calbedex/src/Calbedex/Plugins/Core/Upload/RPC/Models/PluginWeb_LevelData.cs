/*
 * Holds the state for one level as plain properties on top of Plugin_AbstractData: its elevation
 * and view GUIDs, a list of selectable levels, the chosen ViewLevel, a new level name and three
 * mapping flags. None of these properties checks the others or sets any value itself.
 */
namespace Calbedex.Plugins.Core.Upload.RPC.Models
{
    using Newtonsoft.Json;
    using System.Collections.Generic;


    using Calbedex.Plugins.Core.Shared.Models;

    // * -- Levels -- 
    internal class PluginWeb_LevelData : Plugin_AbstractData
    {
        /// <summary>
        /// Non-nullable, so an unset elevation reads as 0 and can't be told apart from a real
        /// elevation of 0.
        /// </summary>
        double elevation;
        public double Elevation
        {
            get { return this.elevation; }
            set { this.elevation = value; }
        }

        /// <summary>
        /// The getter hands out the stored list by reference, and it is null until assigned.
        /// </summary>
        List<string> viewGuids;
        public List<string> ViewGuids
        {
            get { return this.viewGuids; }
            set { this.viewGuids = value; }
        }
        Calbedex.Plugins.Core.RPC.CAD_Dropdown calbedexLevels;
        public Calbedex.Plugins.Core.RPC.CAD_Dropdown CalbedexLevels
        {
            get { return this.calbedexLevels; }
            set { this.calbedexLevels = value; }
        }

        string newLevelName;
        public string NewLevelName
        {
            get { return this.newLevelName; }
            set { this.newLevelName = value; }
        }

        /// <summary>
        /// The ViewLevel is stored as given; nothing here checks that it belongs to CalbedexLevels.
        /// </summary>
        Calbedex.Plugins.Core.RPC.ViewLevel selectedCalbedexLevel;
        public Calbedex.Plugins.Core.RPC.ViewLevel SelectedCalbedexLevel
        {
            get { return this.selectedCalbedexLevel; }
            set { this.selectedCalbedexLevel = value; }
        }

        /// <summary>
        /// Each of the three flags defaults to false, and nothing in this class keeps them
        /// consistent with each other or with SelectedCalbedexLevel.
        /// </summary>
        bool isMappedInitially;
        public bool IsMappedInitially
        {
            get { return this.isMappedInitially; }
            set { this.isMappedInitially = value; }
        }

        bool noLevelMappingSelected;
        public bool NoLevelMappingSelected
        {
            get { return this.noLevelMappingSelected; }
            set { this.noLevelMappingSelected = value; }
        }

        bool isLevelMappable;
        public bool IsLevelMappable
        {
            get { return this.isLevelMappable; }
            set { this.isLevelMappable = value; }
        }
    }
}
