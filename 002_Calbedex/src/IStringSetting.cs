/// <summary>
/// String setting with a getter and a setter.
/// </summary>
internal interface IStringSetting
{
    string GetValue();
    void SetValue(string value);
}
