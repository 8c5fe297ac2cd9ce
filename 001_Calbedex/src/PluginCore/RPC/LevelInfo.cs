namespace PluginCore.RPC;

/// <summary>
/// <para>
/// Holds a Level information. 
/// Needed to push building levels (for FM alignment tool).
/// </para>
/// </summary>
public class LevelInfo{
	/// <summary>
	///     Gets/Sets the level ExternalID from BIM360 Document management
	/// </summary>
	public string ExternalID { get; set; }

	/// <summary>
	///     Gets/Sets the level name from Level Definition
	/// </summary>
	public string Name { get; set; }

	/// <summary>
	///     Gets/Sets the level elevation
	/// </summary>
	public double Elevation { get; set; } = 0;

	/// <summary>
	///     Gets/Sets if has 3D
	/// </summary>
	public bool Has3D { get; set; }

	/// <summary>
	///     Gets/Sets the drawing ExternalID. null if not has 3D
	/// </summary>
	[System.Runtime.Serialization.DataMember(IsRequired = false)]
	public string DefaultDrawingExternalID { get; set; } = null;

	/// <summary>
	///     Gets/Sets UserType to present this level in FM tables
	/// </summary>
	[System.Runtime.Serialization.DataMember(IsRequired = false)]
	public LevelUserTypeEnum UserType { get; set; } = default;
}
