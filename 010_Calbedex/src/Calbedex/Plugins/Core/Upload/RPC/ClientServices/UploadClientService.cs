/*
 * Sends upload dialog updates through SendNotification: export processing results, file list
 * changes, per-file warnings and errors, column visibility, error overlay parameters and a pair of
 * custom property identifiers. Each method passes its own MethodBase with its arguments in
 * parameter order. A rename or a reordering therefore changes the notification.
 */
using System.Collections.Generic;
using System.Reflection;
using Calbedex.Plugins.Core.Shared.Services;
using Calbedex.Plugins.Core.Upload.Dialog.Components.PropertyMapping;
using Calbedex.Plugins.Core.Upload.RPC.Models;

namespace Calbedex.Plugins.Core.Upload.RPC.ClientServices
{
    internal class UploadClientService : BaseClientService
    {
        public override string ClientServiceNamespace =>
            StringResolver.ResolveString(194175943);

        public void ExportProcessingInfoUI(PluginWeb_ExportResult exportResult)
        {
            SendNotification(MethodBase.GetCurrentMethod(), new object[] { exportResult });
        }

        public void UpdateAngularWebFiles(List<PluginWeb_File> updatedFiles)
        {
            SendNotification(MethodBase.GetCurrentMethod(), new object[] { updatedFiles });
        }

        /// <summary>
        /// Warnings and errors share the argument shape fileGUID, msg, handle. They differ only in
        /// the method passed on.
        /// </summary>
        public void AddWarningMsgForFile(string fileGUID, string msg, string handle)
        {
            SendNotification(MethodBase.GetCurrentMethod(), new object[] { fileGUID, msg, handle });
        }

        public void AddErrorMsgForFile(string fileGUID, string msg, string handle)
        {
            SendNotification(MethodBase.GetCurrentMethod(), new object[] { fileGUID, msg, handle });
        }

        public void UpdateColumnVisibility(EntityId columnId, bool newVisibility)
        {
            // A single column is wrapped in a one-element list and sent through
            // UpdateVisibilityForColumns, so the notification carries that method's MethodBase,
            // not this one's. For example, column X with true goes out as [X], true.
            var columnsToUpdate = new List<EntityId> { columnId };
            UpdateVisibilityForColumns(columnsToUpdate, newVisibility);
        }

        public void UpdateVisibilityForColumns(List<EntityId> columnIds, bool newVisibility)
        {
            SendNotification(MethodBase.GetCurrentMethod(), new object[] { columnIds, newVisibility });
        }

        public void SendErrorOverlayParameters(PluginWeb_ErrorOverlayParams errorParams)
        {
            SendNotification(MethodBase.GetCurrentMethod(), new object[] { errorParams });
        }

        public void ModelTypesGenerator(CustomPropertyId customPropertyIdEnum, CustomMappingPropertyId customMappingPropertyId)
        {
            SendNotification(MethodBase.GetCurrentMethod(), new object[] { customPropertyIdEnum, customMappingPropertyId });
        }
    }
}
