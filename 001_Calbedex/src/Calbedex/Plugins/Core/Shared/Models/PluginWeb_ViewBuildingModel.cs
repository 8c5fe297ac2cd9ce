/*
 * Wraps a ViewBuildingModel together with a file name, model name and surroundings flag copied
 * from it, built through the From factory.
 */
using Calbedex.Plugins.Core.RPC;
namespace Calbedex.Plugins.Core.Shared.Models;

internal class PluginWeb_ViewBuildingModel
{
	private string _fileName;

	public bool Surroundings;

	private string _modelName;

	public ViewBuildingModel Model;

	public string FileName
	{
		get
		{
			return this._fileName;
		}
		set
		{
			this._fileName = value;
		}
	}

	public string ModelName
	{
		get
		{
			return this._modelName;
		}
		set
		{
			this._modelName = value;
		}
	}

	/// <summary>
	/// Uses the main upload's file name when one exists and the fixed "MobileAppFile" otherwise; a
	/// null model throws NullReferenceException when model.MainUpload is read.
	/// </summary>
	public static PluginWeb_ViewBuildingModel From(ViewBuildingModel model)
	{
		return new PluginWeb_ViewBuildingModel
		{
			Model = model,
			FileName = ((model.MainUpload != null) ? model.MainUpload.FileName : "MobileAppFile"),
			ModelName = model.Name,
			Surroundings = model.Surroundings
		};
	}
}
