/// <summary>
///     The EntityId for serialization, written as its text; the nullable form is EnumParser.
/// </summary>
internal sealed class ValueJsonConverter : ParsingJsonConverter<EntityId>
{
	internal override EntityId Parse(string value) => EntityId.Parse(value);
}
