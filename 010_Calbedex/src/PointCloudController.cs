/*
 * Forwards file status changes to the plugin given at construction, and builds export results.
 */
using Calbedex.Plugins.Core.PointClouds.Frontend.Models;

internal sealed class PointCloudController
{
	private readonly PointCloudPluginBase plugin;
	public PointCloudController(PointCloudPluginBase plugin)
	{
		this.plugin = plugin;
	}
	public void MarkUploaded(string fileId)
	{
		plugin.UpdateFileStatus(fileId, PluginWeb_PointCloudFileStatus.Uploaded, string.Empty);
	}
	public void SetFileStatus(string fileId, string message)
	{
		plugin.UpdateFileStatus(fileId, PluginWeb_PointCloudFileStatus.Error, message);
	}
	/// <summary>
	/// Both branches return an error result. A count above zero only decides which localized
	/// message it carries.
	/// </summary>
	public PluginWeb_PointCloudExportResult CreateExportResult(int count)
	{
		if (count > 0)
		{
			return PluginWeb_PointCloudExportResult.Error(Messages.Message194145695.Localize());
		}
		return PluginWeb_PointCloudExportResult.Error(Messages.Message194145703.Localize());
	}
}
