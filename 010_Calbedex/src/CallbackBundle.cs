using System;

public struct CallbackBundle
{
    public Action<string, Exception> OnError;
    /// <summary>
    /// Null means the user was not asked, which is different from an explicit false.
    /// </summary>
    public bool? Confirmed;
    public Uri Link;
}
