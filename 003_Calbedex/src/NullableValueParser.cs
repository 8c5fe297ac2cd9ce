/// <summary>
/// Turns a JSON string into a nullable EntityId through a static EntityId method.
/// </summary>
internal sealed class NullableValueParser : ParserBase<EntityId?> {
    internal override EntityId? Parse(string jsonString) {
        string jsonValue = jsonString;
        var result = EntityId.trj(jsonValue);
        return result;
    }
}
