/*
 * Carries the mapping state of one level on top of Plugin_AbstractData: its elevation, a view
 * GUID, a dropdown of Calbedex levels, the chosen ViewLevel, a name for a new level and two flags.
 * Every property reads and writes its field directly, so nothing here keeps SelectedCalbedexLevel,
 * NewLevelName and NoLevelMappingSelected consistent with one another.
 */
using Calbedex.Plugins.Core.RPC;
using Calbedex.Plugins.Core.Shared.Models;

namespace Calbedex.Plugins.Core.Upload.RPC.Models
{
	internal class PluginWeb_LevelData : Plugin_AbstractData
	{
		private double elevation;

		private string viewGuid;

		private CAD_Dropdown calbedexLevels;

		private string newLevelName;

		private ViewLevel selectedCalbedexLevel;

		private bool isMappedInitially;

		private bool noLevelMappingSelected;

		/// <summary>
		/// No unit or range is enforced on the elevation here.
		/// </summary>
		public double Elevation
		{
			get
			{
				return this.elevation;
			}
			set
			{
				this.elevation = value;
			}
		}

		public string ViewGuid
		{
			get
			{
				return this.viewGuid;
			}
			set
			{
				this.viewGuid = value;
			}
		}

		public CAD_Dropdown CalbedexLevels
		{
			get
			{
				return this.calbedexLevels;
			}
			set
			{
				this.calbedexLevels = value;
			}
		}

		public string NewLevelName
		{
			get
			{
				return this.newLevelName;
			}
			set
			{
				this.newLevelName = value;
			}
		}

		public ViewLevel SelectedCalbedexLevel
		{
			get
			{
				return this.selectedCalbedexLevel;
			}
			set
			{
				this.selectedCalbedexLevel = value;
			}
		}

		public bool IsMappedInitially
		{
			get
			{
				return this.isMappedInitially;
			}
			set
			{
				this.isMappedInitially = value;
			}
		}

		public bool NoLevelMappingSelected
		{
			get
			{
				return this.noLevelMappingSelected;
			}
			set
			{
				this.noLevelMappingSelected = value;
			}
		}
	}
}
