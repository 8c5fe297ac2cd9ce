using System.Collections.Generic;
using System.Runtime.InteropServices;

internal sealed class ModelOptions
{
    public string Name;
    public string Description;
    public bool IsEnabled;
    public bool IsHidden;
}
