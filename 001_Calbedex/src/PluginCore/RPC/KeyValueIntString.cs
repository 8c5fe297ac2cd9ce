namespace PluginCore.RPC;

/// <summary>
/// <para>Holds a tuple integer-string key-value.</para>
/// </summary>
public class KeyValueIntString{
	/// <summary>
	///     Gets/Sets the element Key.
	/// </summary>
	public int Key { get; set; }

	/// <summary>
	///     Gets/Sets the element Value.
	/// </summary>
	public string Value { get; set; }
}
