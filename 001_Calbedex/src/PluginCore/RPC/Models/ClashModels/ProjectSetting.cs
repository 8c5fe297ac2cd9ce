/*
 * Carries the external building and model IDs and names, the model's levels and geometry
 * selection, and the selected site for a project.
 */
using PluginCore.RPC;
using System.Collections.Generic;
using LevelInfo = Calbedex.Plugins.Core.RPC.LevelInfo;

namespace PluginCore.RPC.Models.ClashModels;

public partial class ProjectSetting{
	public string ExternalBuildingID;
	public string ExternalBuildingName;

	public string ExternalModelID;

	/// <summary>
	/// Starts as an empty list rather than null.
	/// </summary>
	public List<LevelInfo> Levels = new List<LevelInfo>();
	public string ModelGeometrySelection;
	public string ModelName;

	public int SelectedSiteID;
}
