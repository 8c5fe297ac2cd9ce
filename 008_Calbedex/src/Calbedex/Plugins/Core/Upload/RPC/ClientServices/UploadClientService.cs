/*
 * Pushes upload dialog updates to the client, such as export results, file lists, per-file warning
 * and error messages, column visibility, error overlay settings and custom property ids. Every
 * method forwards its arguments to the inherited Invoke with its own MethodBase, and the
 * single-column visibility call routes through the list version.
 */
using System.Collections.Generic;
using System.Reflection;
using Calbedex.Plugins.Core.Shared.Services;
using Calbedex.Plugins.Core.Upload.Dialog.Components.PropertyMapping;
using Calbedex.Plugins.Core.Upload.Dialog.Properties;
using Calbedex.Plugins.Core.Upload.RPC.Models;

namespace Calbedex.Plugins.Core.Upload.RPC.ClientServices;

internal class UploadClientService : BaseClientService
{
    public override string ClientServiceNamespace => "UploadClientService";
    public void ExportProcessingInfoUI(PluginWeb_ExportResult exportResult)
    {
        Invoke(MethodBase.GetCurrentMethod(), exportResult);
    }


    public void UpdateAngularWebFiles(List<PluginWeb_File> updatedFiles)
    {
        Invoke(MethodBase.GetCurrentMethod(), updatedFiles);
    }

    public void AddWarningMsgForFile(string fileGUID, string msg, string handle)
        => Invoke(MethodBase.GetCurrentMethod(), fileGUID, msg, handle);

    public void AddErrorMsgForFile(string fileGUID, string msg, string handle)
        => Invoke(MethodBase.GetCurrentMethod(), fileGUID, msg, handle);

    public void UpdateColumnVisibility(EntityId columnId, bool newVisibility)
    {
        // Wrapping the one id in a list lets a single call reuse UpdateVisibilityForColumns, so
        // the client sees one method for both cases.
        var columnIds = new List<EntityId>
        {
            columnId
        };
        UpdateVisibilityForColumns(columnIds, newVisibility);
    }

    public void UpdateVisibilityForColumns(List<EntityId> columnIds, bool newVisibility)
    {
        // GetCurrentMethod is evaluated here, so calls that arrive from UpdateColumnVisibility are
        // also sent under this method.
        Invoke(MethodBase.GetCurrentMethod(), columnIds, newVisibility);
    }

    public void SendErrorOverlayParameters(PluginWeb_ErrorOverlayParams errorParams)
    {
        Invoke(MethodBase.GetCurrentMethod(), errorParams);
    }

    public void ModelTypesGenerator(CustomPropertyId customPropertyIdEnum,
                                    CustomMappingPropertyId customMappingPropertyId)
    {
        Invoke(MethodBase.GetCurrentMethod(), customPropertyIdEnum, customMappingPropertyId);
    }
}
