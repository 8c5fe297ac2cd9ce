/// <summary>
/// Binds a panel object, then later unbinds a panel by name.
/// </summary>
internal interface IPanelBinder
{
    void Bind(awt panel);
    void Unbind(string name);
}
