/*
 * Result object for a point cloud export: a success flag and a message, built through the Success
 * and Error factories, which differ only in the flag they set.
 */
namespace Calbedex.Plugins.Core.PointClouds.Frontend.Models
{
	public class PluginWeb_PointCloudExportResult
	{
		public bool IsSuccess
		{
			get;
			set;
		}

		public string Message
		{
			get;
			set;
		}

		public static PluginWeb_PointCloudExportResult Success(string message)
		{
			return new PluginWeb_PointCloudExportResult
			{
				IsSuccess = true,
				Message = message
			};
		}

		public static PluginWeb_PointCloudExportResult Error(string message)
		{
			return new PluginWeb_PointCloudExportResult
			{
				IsSuccess = false,
				Message = message
			};
		}
	}
}
