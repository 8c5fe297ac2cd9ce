/// <summary>
/// Marks a class as a command set for the web page.
/// </summary>
[System.AttributeUsage(System.AttributeTargets.Class)]
internal sealed class CommandAttribute2 : System.Attribute
{
}
