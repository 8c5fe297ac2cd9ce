/// <summary>
/// Holds a single string, read with GetValue and written with SetValue.
/// </summary>
internal interface IStringValue {
    string GetValue();
    void SetValue(string value);
}
