/*
 * Client service in the "Upload" namespace that pushes upload state to the client: export
 * processing info, updated file lists, per-file warning and error messages, column visibility,
 * error overlay parameters and generated model types. Like its base, each method passes its own
 * MethodBase and its arguments to InvokeClientMethod.
 */
using System.Collections.Generic;
using System.Reflection;
using Calbedex.Plugins.Core.Shared.Services;

namespace Calbedex.Plugins.Core.Upload.RPC.ClientServices
{
	internal class UploadClientService : BaseClientService
	{
		public override string ClientServiceNamespace => "Upload";

		public void ExportProcessingInfoUI(Calbedex.Plugins.Core.Upload.RPC.Models.PluginWeb_ExportResult exportResult)
		{
			InvokeClientMethod(MethodBase.GetCurrentMethod(), new object[] { exportResult });
		}

		public void UpdateAngularWebFiles(List<Calbedex.Plugins.Core.Upload.RPC.Models.PluginWeb_File> updatedFiles)
		{
			InvokeClientMethod(MethodBase.GetCurrentMethod(), new object[] { updatedFiles });
		}

		/// <summary>
		/// fileGUID, msg and handle are passed in that order; AddErrorMsgForFile takes the same
		/// three arguments in the same order.
		/// </summary>
		public void AddWarningMsgForFile(string fileGUID, string msg, string handle)
		{
			InvokeClientMethod(MethodBase.GetCurrentMethod(), new object[] { fileGUID, msg, handle });
		}

		public void AddErrorMsgForFile(string fileGUID, string msg, string handle)
		{
			InvokeClientMethod(MethodBase.GetCurrentMethod(), new object[] { fileGUID, msg, handle });
		}

		/// <summary>
		/// Wraps the single id in a one-element list and delegates, so the client receives an
		/// UpdateVisibilityForColumns call; no separate single-column call is sent.
		/// </summary>
		public void UpdateColumnVisibility(BimBuildingId columnId, bool newVisibility)
		{
			List<BimBuildingId> columnIds = new List<BimBuildingId> { columnId };
			UpdateVisibilityForColumns(columnIds, newVisibility);
		}

		public void UpdateVisibilityForColumns(List<BimBuildingId> columnIds, bool newVisibility)
		{
			InvokeClientMethod(MethodBase.GetCurrentMethod(), new object[] { columnIds, newVisibility });
		}

		public void SendErrorOverlayParameters(Calbedex.Plugins.Core.Upload.RPC.Models.PluginWeb_ErrorOverlayParams errorParams)
		{
			InvokeClientMethod(MethodBase.GetCurrentMethod(), new object[] { errorParams });
		}

		public void ModelTypesGenerator(Calbedex.Plugins.Core.Upload.Dialog.Properties.CustomPropertyId customPropertyIdEnum, Calbedex.Plugins.Core.Upload.Dialog.Components.PropertyMapping.CustomMappingPropertyId customMappingPropertyId)
		{
			InvokeClientMethod(MethodBase.GetCurrentMethod(), new object[] { customPropertyIdEnum, customMappingPropertyId });
		}
	}
}
