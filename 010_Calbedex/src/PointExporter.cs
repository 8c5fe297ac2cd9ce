using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using Calbedex.Plugins.Core.PointClouds.Frontend.Models;

/// <summary>
/// Stage of a point-cloud export as the progress shows it: Starting, then per file Reading and
/// Converting.
/// </summary>
internal enum ProgressStage
{
	Starting,
	Reading,
	Converting
}

/// <summary>
/// Writes one point-cloud file's points into a new package for upload.
/// </summary>
internal sealed class PointExporter
{
	private readonly PointCloudPluginBase plugin;

	private readonly PointCloudController controller;

	public PointExporter(PointCloudPluginBase plugin, PointCloudController controller)
	{
		this.plugin = plugin;
		this.controller = controller;
	}

	/// <summary>
	/// One line per point, "x y z" in metres followed by "r g b" (0 to 255) when the point has a
	/// colour. A failure marks the file as failed and gives null.
	/// </summary>
	public CadExportPackage CreatePackage(PluginWeb_PointCloudFile file)
	{
		CadExportPackage package = null;
		try
		{
			List<ColoredPoint> points = plugin.GetFilesByProject(file.Guid);
			package = new CadExportPackage();
			package.sheetId = file.Guid;
			package.ProjectName = file.Name;
			package.archiveFileName = Path.GetFileNameWithoutExtension(file.Name) + ".xyz";
			using (StreamWriter writer = new StreamWriter(Path.Combine(package.WorkingDirectory, package.archiveFileName)))
			{
				foreach (ColoredPoint point in points)
				{
					writer.Write(string.Format(CultureInfo.InvariantCulture, "{0} {1} {2}", point.Position.X, point.Position.Y, point.Position.Z));
					if (point.Color.HasValue)
					{
						Vector33 color = point.Color.Value;
						writer.Write(string.Format(CultureInfo.InvariantCulture, " {0} {1} {2}", (int)(color.X * 255.0), (int)(color.Y * 255.0), (int)(color.Z * 255.0)));
					}
					writer.WriteLine();
				}
			}
			return package;
		}
		catch (Exception ex)
		{
			package?.Dispose();
			controller.SetFileStatus(file.Guid, ex.Message);
			return null;
		}
	}
}
