using System;

namespace Calbedex.Plugins.Core.RPC
{
    /// <summary>
    /// The IDs are plain ints, so an unset selection reads as 0 and cannot be told apart from an ID
    /// of 0. The names stay null until set.
    /// </summary>
    public class ExportSettings
    {
        private int selectedSiteID;
        private int selectedBuildingID;
        private string selectedBuildingName;
        private int selectedModelID;
        private string selectedModelName;
        private string modelConflictMessage;

        public int SelectedSiteID
        {
            get
            {
                return selectedSiteID;
            }
            set
            {
                selectedSiteID = value;
            }
        }

        public int SelectedBuildingID
        {
            get
            {
                return selectedBuildingID;
            }
            set
            {
                selectedBuildingID = value;
            }
        }

        public string SelectedBuildingName
        {
            get
            {
                return selectedBuildingName;
            }
            set
            {
                selectedBuildingName = value;
            }
        }

        public int SelectedModelID
        {
            get
            {
                return selectedModelID;
            }
            set
            {
                selectedModelID = value;
            }
        }

        public string SelectedModelName
        {
            get
            {
                return selectedModelName;
            }
            set
            {
                selectedModelName = value;
            }
        }

        public string ModelConflictMessage
        {
            get
            {
                return modelConflictMessage;
            }
            set
            {
                modelConflictMessage = value;
            }
        }
    }
}
