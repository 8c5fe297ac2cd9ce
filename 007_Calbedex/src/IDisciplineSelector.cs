using System;
using System.Collections.Generic;
using System.IO;

internal interface IDisciplineSelector
{
    Calbedex.Plugins.Core.Upload.RPC.Models.PluginWeb_DisciplineSelection ApplyChanges(Calbedex.Plugins.Core.Upload.RPC.Models.PluginWeb_DisciplineSelection selection, List<Calbedex.Plugins.Core.Upload.RPC.Models.PluginWeb_PropertyChanges> changes, List<Calbedex.Plugins.Core.Client.Shared.Models.KeyValueRpc_IdString> values);
}
