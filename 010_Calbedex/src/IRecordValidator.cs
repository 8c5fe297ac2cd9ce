/// <summary>
/// Validates a whole edit buffer, or checks one graph edge rule against it.
/// </summary>
internal interface IRecordValidator {
    void Validate(EditBuffer buffer);
    bool CheckRule(EditBuffer buffer, GraphEdge edge);
}
