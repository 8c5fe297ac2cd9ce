using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Net;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;

namespace TalbeZa.Core.SharedCommands
{
    /// <summary>
    /// A project entry as the page lists it: public fields only, with no behaviour of its own.
    /// </summary>
    internal class WebViewProject
    {
        public string Name;

        public bool HasFreeBIM;

        public bool IsFavorited;

        public EntityId ID;

        public string PhotoURL;

        public bool IsBuild;
    }
}
