/// <summary>
/// Name readable and replaceable through explicit get and set methods.
/// </summary>
internal interface INamedValue
{
    string GetName();
    void SetName(string name);
}
