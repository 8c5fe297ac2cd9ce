/// <summary>
/// A page session's settings (window size, title, address, command sets). Only its name is used
/// (SessionBundle.Context); partial, so the callers that set it (ProjectSelectorHandler, custom
/// buttons) add their members in their own file.
/// </summary>
public sealed partial class Command
{
}
