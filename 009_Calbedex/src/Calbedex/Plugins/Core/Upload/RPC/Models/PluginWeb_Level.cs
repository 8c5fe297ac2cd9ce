/*
 * Defines the level data used during upload through a small hierarchy. PluginWeb_LevelDataShared
 * adds enabled, export-choice, elevation and source id fields to Plugin_AbstractData.
 * PluginWeb_LevelCreation adds the source model file name and whether the level already exists.
 * PluginWeb_LevelMapping is built from a BoxLevel and adds dropdown, new-name, selected-level and
 * initial-mapping fields. Only the mapping class has a constructor that fills values, and it reads
 * the BoxLevel once to do so.
 */
using Calbedex.Plugins.Core.Client.Build.Models.BoxCad;
using Calbedex.Plugins.Core.Shared.Models;

namespace Calbedex.Plugins.Core.Upload.RPC.Models
{

    #region PluginWeb_LevelCreation

    /// <summary>
    /// Has no constructor, so every field starts at its default: a null file name and a false
    /// IsExisting.
    /// </summary>
    internal class PluginWeb_LevelCreation : PluginWeb_LevelDataShared
    {

        #region Properties

        private string sourceModelFileName;
        public string SourceModelFileName
        {
            get
            {
                return sourceModelFileName;
            }
            set
            {
                sourceModelFileName = value;
            }
        }

        private bool isExisting;
        public bool IsExisting
        {
            get
            {
                return isExisting;
            }
            set
            {
                isExisting = value;
            }
        }

        #endregion

    }

    #endregion

    #region PluginWeb_LevelDataShared

    internal class PluginWeb_LevelDataShared : Plugin_AbstractData
    {

        #region Properties

        private bool isEnabled;
        public bool IsEnabled
        {
            get
            {
                return isEnabled;
            }
            set
            {
                isEnabled = value;
            }
        }

        private bool isChosenForExport;
        public bool IsChosenForExport
        {
            get
            {
                return isChosenForExport;
            }
            set
            {
                isChosenForExport = value;
            }
        }

        private double elevation;
        public double Elevation
        {
            get
            {
                return elevation;
            }
            set
            {
                elevation = value;
            }
        }

        /// <summary>
        /// Null until assigned. The mapping constructor sets it from the BoxLevel; the other
        /// subclass leaves it to callers.
        /// </summary>
        private System.Collections.Generic.List<string> sourceGuids;
        public System.Collections.Generic.List<string> SourceGuids
        {
            get
            {
                return sourceGuids;
            }
            set
            {
                sourceGuids = value;
            }
        }

        #endregion

    }

    #endregion

    #region PluginWeb_LevelMapping

    internal class PluginWeb_LevelMapping : PluginWeb_LevelDataShared
    {

        #region Constructors

        /// <summary>
        /// Copies Name, Guid, elevation, source ids and the selected level from the BoxLevel. Name
        /// and Guid are not declared in these classes and come from the base type. NewLevelName is
        /// not set and stays null.
        /// </summary>
        public PluginWeb_LevelMapping(BoxLevel level)
        {
            this.Name = level.Name;
            this.Guid = level.Guid;
            this.Elevation = level.GetElevation();
            this.SourceGuids = level.SourceGuids;
            // The dropdown is always cleared here, so it is null until a caller assigns one.
            this.CalbedexLevels = null;
            this.SelectedCalbedexLevel = level.SelectedCalbedexLevel;
            // This is a bool captured at construction. Later changes to SelectedCalbedexLevel do
            // not update it.
            this.IsMappedInitially = level.IsMappedInitially();
            // A level is chosen for export unless the BoxLevel reports it as linked and unchecked.
            // For example, a linked level that is unchecked starts with IsChosenForExport false,
            // and any other level starts with it true.
            this.IsChosenForExport = !level.IsLinkedAndUnchecked();
            // Every mapping starts disabled, whatever the state of the source level.
            this.IsEnabled = false;
        }

        #endregion

        #region Properties

        private BoxPropertyDropdown calbedexLevels;
        public BoxPropertyDropdown CalbedexLevels
        {
            get
            {
                return calbedexLevels;
            }
            set
            {
                calbedexLevels = value;
            }
        }

        private string newLevelName;
        public string NewLevelName
        {
            get
            {
                return newLevelName;
            }
            set
            {
                newLevelName = value;
            }
        }

        private CalbedexLevel selectedCalbedexLevel;
        public CalbedexLevel SelectedCalbedexLevel
        {
            get
            {
                return selectedCalbedexLevel;
            }
            set
            {
                selectedCalbedexLevel = value;
            }
        }

        private bool isMappedInitially;
        public bool IsMappedInitially
        {
            get
            {
                return isMappedInitially;
            }
            set
            {
                isMappedInitially = value;
            }
        }

        #endregion

    }

    #endregion
}
