using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Net;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;

namespace Calbedex.Plugins.Core.Upload.Dialog.Components.PropertyMapping
{
    /// <summary>
    /// Negative ids keep these custom mappings apart from real property ids. -1 is user input, then
    /// -2 downward are name formats.
    /// </summary>
    internal enum CustomMappingPropertyId
    {
        UserInput = -1,
        NameFormat0 = -2,
        NameFormat1 = -3,
        NameFormat2 = -4,
        NameFormat3 = -5
    }
}
