using System.Collections.Generic;

/// <summary>
/// The window settings the project selector sets (width, height, title, address, command sets); the
/// page session reads the address and the command sets.
/// </summary>
public sealed partial class Command
{
    private int width;
    private int height;
    private string title;
    private string address;
    private List<CommandRegistryBase> commands = new List<CommandRegistryBase>();

    public void SetWidth(int value) => width = value;

    public void SetHeight(int value) => height = value;

    public void SetTitle(string value) => title = value;

    public void SetAddress(string value) => address = value;

    public string GetAddress() => address;

    public void SetCommands(List<CommandRegistryBase> value) => commands = value;

    public List<CommandRegistryBase> GetCommands() => commands;
}
