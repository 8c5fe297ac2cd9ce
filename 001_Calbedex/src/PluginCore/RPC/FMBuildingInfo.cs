namespace PluginCore.RPC;

/// <summary>
/// <para>
/// Data Contract to define Federated Model Building Information.
/// </para>
/// </summary>
public class FmBuildingInfo{
	/// <summary>
	///     Gets/Sets building location.
	/// </summary>
	public string Location { get; set; }

	/// <summary>
	///     Gets/Sets building estate.
	/// </summary>
	public string Estate { get; set; }

	/// <summary>
	///     Gets/Sets building name.
	/// </summary>
	public string Name { get; set; }

	/// <summary>
	///     Gets/Sets building address.
	/// </summary>
	public string Address { get; set; }

	/// <summary>
	///     Gets/Sets building masterID.
	/// </summary>
	public int MasterId { get; set; } = -1;

	/// <summary>
	///     Gets/Sets building bimBaseId.
	/// </summary>
	public int? BimBuildingBaseId { get; set; }
}
