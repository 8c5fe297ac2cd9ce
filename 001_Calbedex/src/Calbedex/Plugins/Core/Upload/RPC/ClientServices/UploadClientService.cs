/*
 * Sends upload-dialog updates to the client side, from export results and file lists to per-file
 * messages and column visibility. Each method passes its own MethodBase and arguments to
 * CallClientService, so its name and parameter order are part of what that call receives.
 * Page-level calls are inherited from BaseClientService.
 */
using System.Collections.Generic;
using System.Reflection;
using Calbedex.Plugins.Core.Shared.Services;
using Calbedex.Plugins.Core.Upload.Dialog.Components.PropertyMapping;
using Calbedex.Plugins.Core.Upload.Dialog.Properties;
using Calbedex.Plugins.Core.Upload.RPC.Models;

namespace Calbedex.Plugins.Core.Upload.RPC.ClientServices
{
    internal class UploadClientService : BaseClientService
    {
        public override string ClientServiceNamespace => "UploadClientService";
        
        public void ExportProcessingInfoUI(PluginWeb_ExportResult exportResult)
        {
            CallClientService(MethodBase.GetCurrentMethod(), exportResult);
        }

        public void UpdateAngularWebFiles(List<PluginWeb_File> updatedFiles)
        {
            CallClientService(MethodBase.GetCurrentMethod(), updatedFiles);
        }

        /// <summary>
        /// fileGUID names the file, and handle travels with the message unchanged. The warning and
        /// error methods differ only in the MethodBase they pass.
        /// </summary>
        public void AddWarningMsgForFile(string fileGUID, string msg, string handle)
        {
            CallClientService(MethodBase.GetCurrentMethod(), fileGUID, msg, handle);
        }

        public void AddErrorMsgForFile(string fileGUID, string msg, string handle)
        {
            CallClientService(MethodBase.GetCurrentMethod(), fileGUID, msg, handle);
        }

        /// <summary>
        /// Wraps the single id in a list and delegates, so the MethodBase that reaches
        /// CallClientService belongs to UpdateVisibilityForColumns, not to this method.
        /// </summary>
        public void UpdateColumnVisibility(EntityId columnId, bool newVisibility)
        {
            List<EntityId> columnIds = new List<EntityId> {columnId};
            UpdateVisibilityForColumns(columnIds, newVisibility);
        }
        
        public void UpdateVisibilityForColumns(List<EntityId> columnIds, bool newVisibility)
        {
            CallClientService(MethodBase.GetCurrentMethod(), columnIds, newVisibility);
        }

        public void SendErrorOverlayParameters(PluginWeb_ErrorOverlayParams errorParams)
        {
            CallClientService(MethodBase.GetCurrentMethod(), errorParams);
        }
        public void ModelTypesGenerator(CustomPropertyId customPropertyIdEnum ,CustomMappingPropertyId customMappingPropertyId)
        {
            CallClientService(MethodBase.GetCurrentMethod(), customPropertyIdEnum,customMappingPropertyId);
        }
    }
}
