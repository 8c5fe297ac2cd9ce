/*
 * Groups the columns, folders, properties and package upload items for a box upload, along with
 * flags for showing the status column and requiring a package.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace PluginCore.RPC;

public class CAD_BoxUploadData
{
	public List<BoxCADColumn> Columns { get; set; }

	public List<BoxCADFolder> Folders { get; set; }

	public List<CAD_BoxProperty> Properties { get; set; }

	[DataMember(IsRequired = false)]
	public bool ShowStatusColumn { get; set; }

	[DataMember(IsRequired = false)]
	public List<BoxCADPackageUploadItem> PackageUploadItems { get; set; }

	[DataMember(IsRequired = false)]
	public bool PackageRequired { get; set; }
}
