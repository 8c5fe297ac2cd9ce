/*
 * Produces a discipline selection from an existing one, property changes and the available
 * properties.
 */
using System.Collections.Generic;
using Calbedex.Plugins.Core.Client.Shared.Models;
using Calbedex.Plugins.Core.Upload.RPC.Models;

internal interface IDisciplineMapper
{
    PluginWeb_DisciplineSelection MapDiscipline(PluginWeb_DisciplineSelection selection, List<PluginWeb_PropertyChanges> propertyChanges, List<KeyValueRpc_IdString> properties);
}
