using System.Collections.Generic;

/// <summary>
/// The window settings the project selector sets (quu width, quq height, quo title, qve address,
/// qvg command sets); the page session reads the address and the command sets.
/// </summary>
public sealed partial class Command
{
    private int width;
    private int height;
    private string title;
    private string address;
    private List<CommandRegistryBase> commands = new List<CommandRegistryBase>();

    public void quu(int value) => width = value;

    public void quq(int value) => height = value;

    public void quo(string value) => title = value;

    public void qve(string value) => address = value;

    public string qvd() => address;

    public void qvg(List<CommandRegistryBase> value) => commands = value;

    public List<CommandRegistryBase> GetCommands() => commands;
}
