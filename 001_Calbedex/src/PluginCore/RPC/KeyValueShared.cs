namespace PluginCore.RPC;

/// <summary>
/// <para>Holds a tuple string-string key-value.</para>
/// </summary>
public class KeyValueShared{
	/// <summary>
	///     Gets/Sets the element Key.
	/// </summary>
	public string Key { get; set; }

	/// <summary>
	///     Gets/Sets the element Value.
	/// </summary>
	public string Value { get; set; }
}
