using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Net;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;

namespace Calbedex.Plugins.Core.Upload.Models
{
    /// <summary>
    /// A flags enum, so more values must be distinct powers of two.
    /// </summary>
    [Flags]
    public enum ModelGeneration
    {
        None = 0,
        UnScaledViews = 1
    }
}
