using System.Collections.Generic;
using System.Reflection;
using Calbedex.Plugins.Core.Shared.Services;
using Calbedex.Plugins.Core.Upload.Dialog.Components.PropertyMapping;
using Calbedex.Plugins.Core.Upload.Dialog.Properties;
using Calbedex.Plugins.Core.Upload.RPC.Models;

namespace Calbedex.Plugins.Core.Upload.RPC.ClientServices;

/// <summary>
/// Pushes upload status, file updates and column settings to the web UI under the namespace below.
/// </summary>
internal class UploadClientService : BaseClientService
{
    public override string ClientServiceNamespace => @"WebUI.CalbedexClientServices_CalbedexBIM_ClientService_Commands";

    public void ExportProcessingInfoUI(PluginWeb_ExportResult exportResult)
    {
        InvokeClientMethod(MethodBase.GetCurrentMethod(), exportResult);
    }

    public void UpdateAngularWebFiles(List<PluginWeb_File> updatedFiles)
    {
        InvokeClientMethod(MethodBase.GetCurrentMethod(), updatedFiles);
    }

    /// <summary>
    /// The file GUID picks the row the warning attaches to.
    /// </summary>
    public void AddWarningMsgForFile(string fileGUID, string msg, string handle)
    {
        InvokeClientMethod(MethodBase.GetCurrentMethod(), fileGUID, msg, handle);
    }

    public void AddErrorMsgForFile(string fileGUID, string msg, string handle)
    {
        InvokeClientMethod(MethodBase.GetCurrentMethod(), fileGUID, msg, handle);
    }

    /// <summary>
    /// Hides or shows a column.
    /// </summary>
    /// <param name="columnId">The column to modify.</param>
    /// <param name="newVisibility">To set true or false to column.</param>
    public void UpdateColumnVisibility(BuildingBaseId columnId, bool newVisibility)
    {
        // Wraps the single column so both paths use the one client method.
        var columnIds = new List<BuildingBaseId> { columnId };
        UpdateVisibilityForColumns(columnIds, newVisibility);
    }

    /// <summary>
    /// Hides or shows the columns.
    /// </summary>
    /// <param name="columnIds">The columns to modify.</param>
    /// <param name="newVisibility">To set true or false to columns.</param>
    public void UpdateVisibilityForColumns(List<BuildingBaseId> columnIds, bool newVisibility)
    {
        InvokeClientMethod(MethodBase.GetCurrentMethod(), columnIds, newVisibility);
    }


    /// <summary>
    /// Sends the parameters of an error overlay in the Upload plugin to the client.
    /// </summary>
    public void SendErrorOverlayParameters(PluginWeb_ErrorOverlayParams errorParams)
    {
        InvokeClientMethod(MethodBase.GetCurrentMethod(), errorParams);
    }

    /// <summary>
    /// The name is passed as the client method name, so it must stay as it is.
    /// </summary>
    public void ModelTypesGenerator(CustomPropertyId customPropertyIdEnum, CustomMappingPropertyId customMappingPropertyId)
    {
        InvokeClientMethod(MethodBase.GetCurrentMethod(), customPropertyIdEnum, customMappingPropertyId);
    }
}
