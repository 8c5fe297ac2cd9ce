/*
 * Maps a discipline selection, together with property changes and key/value properties, to a
 * PluginWeb_DisciplineSelection.
 */
using System.Collections.Generic;
using Calbedex.Plugins.Core.Client.Shared.Models;
using Calbedex.Plugins.Core.Upload.RPC.Models;

internal interface IDisciplineSelectionMapper
{
    PluginWeb_DisciplineSelection MapSelection(PluginWeb_DisciplineSelection selection, List<PluginWeb_PropertyChanges> propertyChanges, List<KeyValueRpc_IdString> properties);
}
