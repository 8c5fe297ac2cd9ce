using System.Collections.Generic;
using System.Runtime.InteropServices;

/// <summary>
/// Numbering starts at 1, so default(AuthMode), which is 0, matches no named mode.
/// </summary>
internal enum AuthMode
{
    NordeBexAuth = 1,
    ServiceToken = 2
}
