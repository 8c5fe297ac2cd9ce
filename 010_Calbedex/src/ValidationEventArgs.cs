using System;
using System.Collections.Generic;
using System.Reflection;

/// <summary>
/// Plain public fields, each writable by any code that gets the arguments.
/// </summary>
public sealed class ValidationEventArgs : EventArgs
{
    public bool IsCancelled;
    public bool IsHandled;
    public UploadJob Target;
    public string Message;
}
