/// <summary>
///     The nullable EntityId for serialization.
/// </summary>
internal sealed class EnumParser : ParsingJsonConverter<EntityId?>
{
	/// <summary>
	///     Converts the given string to the equivalent EntityId, or null.
	/// </summary>
	/// <param name="value"></param>
	/// <returns></returns>
	internal override EntityId? Parse(string value) => EntityId.ParseOrNull(value);
}
