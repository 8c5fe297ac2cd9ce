using System;
using System.Collections.Generic;
using System.Net;

internal sealed class ToggleEventArgs : EventArgs
{
    public bool IsVisible;
    public bool IsEnabled;
}
