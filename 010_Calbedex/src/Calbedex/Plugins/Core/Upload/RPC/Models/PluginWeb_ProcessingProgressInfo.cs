using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Net;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;

namespace Calbedex.Plugins.Core.Upload.RPC.Models
{
    internal class PluginWeb_ProcessingProgressInfo
    {
        public string Text;

        /// <summary>
        /// Same shape as the point-cloud progress info: text with an optional percent.
        /// </summary>
        public int? Percent;
    }
}
