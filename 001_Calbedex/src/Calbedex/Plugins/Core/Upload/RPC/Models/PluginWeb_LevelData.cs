/*
 * Extends Plugin_AbstractData with per-level fields: an elevation, a view GUID, a dropdown of
 * choosable levels, a new level name, the chosen level and two mapping flags. It only stores these
 * values; no member here links them, so setting SelectedCalbedexLevel, for example, does not clear
 * NoLevelMappingSelected.
 */
using Calbedex.Plugins.Core.RPC;
using Calbedex.Plugins.Core.Shared.Models;
namespace Calbedex.Plugins.Core.Upload.RPC.Models;

internal class PluginWeb_LevelData : Plugin_AbstractData
{
	private double _elevation;

	private string _viewGuid;

	private CAD_Dropdown _calbedexLevels;

	private string _newLevelName;

	private ViewLevel _selectedCalbedexLevel;

	/// <summary>
	/// Stored as given; nothing in this class compares it with the current selection, so tracking a
	/// change from the initial mapping is left to the caller.
	/// </summary>
	private bool _isMappedInitially;

	/// <summary>
	/// Set when the user explicitly chose no mapping; this keeps that choice apart from an unset
	/// SelectedCalbedexLevel.
	/// </summary>
	private bool _noLevelMappingSelected;

	public double Elevation
	{
		get
		{
			return this._elevation;
		}
		set
		{
			this._elevation = value;
		}
	}

	public string ViewGuid
	{
		get
		{
			return this._viewGuid;
		}
		set
		{
			this._viewGuid = value;
		}
	}

	public CAD_Dropdown CalbedexLevels
	{
		get
		{
			return this._calbedexLevels;
		}
		set
		{
			this._calbedexLevels = value;
		}
	}

	public string NewLevelName
	{
		get
		{
			return this._newLevelName;
		}
		set
		{
			this._newLevelName = value;
		}
	}

	public ViewLevel SelectedCalbedexLevel
	{
		get
		{
			return this._selectedCalbedexLevel;
		}
		set
		{
			this._selectedCalbedexLevel = value;
		}
	}

	public bool IsMappedInitially
	{
		get
		{
			return this._isMappedInitially;
		}
		set
		{
			this._isMappedInitially = value;
		}
	}

	public bool NoLevelMappingSelected
	{
		get
		{
			return this._noLevelMappingSelected;
		}
		set
		{
			this._noLevelMappingSelected = value;
		}
	}
}
