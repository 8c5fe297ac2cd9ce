using System.Collections.Generic;
using System.Runtime.Serialization;

/// <summary>
///     The ProjectRecord class. Holds a project as returned by the server.
/// </summary>
internal sealed class ProjectRecord : RequestBase<ProjectEntity>
{
	/// <summary>
	///     The Project DB ID.
	/// </summary>
	[DataMember(IsRequired = true)]
    public long ProjectID { get; set; }

	/// <summary>
	///     This is the corresponding model.
	///     This isn't always available, so we don't mark it as required.
	/// </summary>
	[DataMember(IsRequired = false)]
    public ModelInfo? Model;

	/// <summary>
	///     List of related drawings.
	/// </summary>
	[DataMember(IsRequired = true)]
    public List<ModelUploadInfo> Drawings { get; set; } = [];

	/// <summary>
	///     The ID of the BuildingBase record this project is associated with.
	/// </summary>
	[DataMember(IsRequired = true)]
    public long BuildingBaseID { get; set; }
}
