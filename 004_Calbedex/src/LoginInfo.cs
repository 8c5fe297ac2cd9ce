using System;
using System.Collections.Generic;

/// <summary>
/// Password is held as a plain string field, so it stays in memory for as long as the object is
/// referenced.
/// </summary>
internal sealed class LoginInfo {
    public string UserName;
    public string Password;
}
