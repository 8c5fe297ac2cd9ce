using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Text;
using Calbedex.Plugins.Core.Client.Shared.Models;
using Calbedex.Plugins.Core.Upload.RPC.Models;

internal interface IDisciplineMerger
{
    PluginWeb_DisciplineSelection MergeSelection(PluginWeb_DisciplineSelection selection, List<PluginWeb_PropertyChanges> changes, List<KeyValueRpc_IdString> disciplines);
}
