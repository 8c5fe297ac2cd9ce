/*
 * Carries one level's mapping data as plain properties on top of Plugin_AbstractData: its
 * elevation and view GUID, the dropdown of levels to choose from, the chosen level or a new level
 * name, and two flags.
 */
using Calbedex.Plugins.Core;
using Calbedex.Plugins.Core.Shared.Models;
using Calbedex.Plugins.Core.RPC;


namespace Calbedex.Plugins.Core.Upload.RPC.Models
{
    internal class PluginWeb_LevelData : Plugin_AbstractData
	{
		private double _elevation;

		private string _viewGuid;

		private CAD_Dropdown _calbedexLevels;

		/// <summary>
		/// Used when the user creates a platform level instead of choosing one from CalbedexLevels.
		/// </summary>
		private string _newLevelName;

		/// <summary>
		/// Holds the level picked from CalbedexLevels. Nothing in this class keeps it, NewLevelName
		/// and NoLevelMappingSelected apart, so more than one can be set at once. Code that reads
		/// them must decide which one wins.
		/// </summary>
		private ViewLevel _selectedCalbedexLevel;

		/// <summary>
		/// Never changed by this class; whoever fills the object decides whether the level counts
		/// as mapped from the start.
		/// </summary>
		private bool _isMappedInitially;

		/// <summary>
		/// An explicit "no mapping" choice, distinct from SelectedCalbedexLevel simply being null.
		/// </summary>
		private bool _noLevelMappingSelected;

		public double Elevation
		{
			get
			{
				return _elevation;
			}
			set
			{
				_elevation = value;
			}
		}

		public string ViewGuid
		{
			get
			{
				return _viewGuid;
			}
			set
			{
				_viewGuid = value;
			}
		}

		public CAD_Dropdown CalbedexLevels
		{
			get
			{
				return _calbedexLevels;
			}
			set
			{
				_calbedexLevels = value;
			}
		}

		public string NewLevelName
		{
			get
			{
				return _newLevelName;
			}
			set
			{
				_newLevelName = value;
			}
		}

		public ViewLevel SelectedCalbedexLevel
		{
			get
			{
				return _selectedCalbedexLevel;
			}
			set
			{
				_selectedCalbedexLevel = value;
			}
		}

		public bool IsMappedInitially
		{
			get
			{
				return _isMappedInitially;
			}
			set
			{
				_isMappedInitially = value;
			}
		}

		public bool NoLevelMappingSelected
		{
			get
			{
				return _noLevelMappingSelected;
			}
			set
			{
				_noLevelMappingSelected = value;
			}
		}
	}
}
