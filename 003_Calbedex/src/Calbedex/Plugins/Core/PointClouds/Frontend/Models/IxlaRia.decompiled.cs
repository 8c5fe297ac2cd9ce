/*
 * Connects a web front end to plugin services, and defines the data and XML models they exchange.
 * Command classes expose public methods that mostly forward to a host or service object supplied
 * at construction. Client-service classes push calls the other way: each method hands its own
 * reflection metadata and an argument array to InvokeClientMethod. Every class reports its
 * namespace through CommandNamespaces.Get. The selector commands follow a commit pattern, where
 * CanCommit validates or confirms a choice and Commit applies it.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Xml.Serialization;
using Calbedex.Plugins.Core.Client.Shared.Models;
using Calbedex.Plugins.Core.Config;
using Calbedex.Plugins.Core.PointClouds.Frontend.Models;
using Calbedex.Plugins.Core.Shared.Services;
using Calbedex.Plugins.Core.Upload.Dialog.Components.PropertyMapping;
using Calbedex.Plugins.Core.Upload.Dialog.Properties;
using Calbedex.Plugins.Core.Upload.RPC.Models;
using TalbeZa.Core.SharedCommands.MessageBoxCommands;

namespace Calbedex.Plugins.Core.PointClouds.Frontend.Models
{
	/// <summary>
	/// Export outcome returned to the front end; the two factories set IsSuccess to true or false
	/// and carry the message through unchanged.
	/// </summary>
	public class PluginWeb_PointCloudExportResult
	{
		public bool IsSuccess { get; set; }

		public string Message { get; set; }

		public static PluginWeb_PointCloudExportResult Success(string message)
		{
			PluginWeb_PointCloudExportResult pluginWeb_PointCloudExportResult = new PluginWeb_PointCloudExportResult();
			pluginWeb_PointCloudExportResult.IsSuccess = true;
			pluginWeb_PointCloudExportResult.Message = message;
			return pluginWeb_PointCloudExportResult;
		}

		public static PluginWeb_PointCloudExportResult Error(string message)
		{
			PluginWeb_PointCloudExportResult pluginWeb_PointCloudExportResult = new PluginWeb_PointCloudExportResult();
			pluginWeb_PointCloudExportResult.IsSuccess = false;
			pluginWeb_PointCloudExportResult.Message = message;
			return pluginWeb_PointCloudExportResult;
		}
	}
}
namespace Calbedex.Plugins.Core.PointClouds.Frontend
{
	/// <summary>
	/// Client-side calls for point-cloud screens, added on top of the inherited page calls. Each
	/// argument array lists values in the method's parameter order, so changing a signature means
	/// changing its array too.
	/// </summary>
	internal class PointCloudClientService : BaseClientService
	{
		public override string ClientServiceNamespace => CommandNamespaces.Get(-1815609956);

		public void UpdatePointCloudFileStatus(string fileGuid, PluginWeb_PointCloudFileStatus status, string message)
		{
			InvokeClientMethod(MethodInfo.GetCurrentMethod(), new object[3] { fileGuid, status, message });
		}

		public void UpdateSelectedCaptureGroupId(string captureGroupGuid)
		{
			InvokeClientMethod(MethodInfo.GetCurrentMethod(), new object[1] { captureGroupGuid });
		}

		public void UpdatePointCloudProcessingProgress(PluginWeb_PointCloudProcessingProgressInfo processingProgressInfo)
		{
			InvokeClientMethod(MethodInfo.GetCurrentMethod(), new object[1] { processingProgressInfo });
		}
	}
	/// <summary>
	/// Each command opens a logging scope named by a fixed prefix plus the calling method's name,
	/// then delegates to the PointCloudHost given at construction.
	/// </summary>
	[Command]
	internal class PointCloudServiceCommands : AbstractServiceCommand
	{
		private readonly PointCloudHost _host;

		public override string CommandsNamespace => CommandNamespaces.Get(-1815609736);

		/// <summary>
		/// The same host object is also handed to the base as a CommandServiceHost, so the
		/// inherited CloseWindow closes the window of the host these commands query.
		/// </summary>
		internal PointCloudServiceCommands(PointCloudHost host)
			: base((CommandServiceHost)host)
		{
			_host = host;
		}

		public List<PluginWeb_PointCloudFile> GetPointClouds()
		{
			Logger.BeginScope(CommandNamespaces.Get(-1815609763) + MethodInfo.GetCurrentMethod()?.Name, null);
			return _host.GetPointClouds();
		}

		public List<PluginWeb_PointCloudCaptureGroup> GetPointCloudCaptureGroups()
		{
			Logger.BeginScope(CommandNamespaces.Get(-1815609763) + MethodInfo.GetCurrentMethod()?.Name, null);
			return _host.GetPointCloudCaptureGroups();
		}

		public PluginWeb_PointCloudExportResult ExportPointClouds(List<string> fileGuids, PluginWeb_PointCloudCaptureGroup captureGroup)
		{
			Logger.BeginScope(CommandNamespaces.Get(-1815609763) + MethodInfo.GetCurrentMethod()?.Name, null);
			return _host.ExportPointClouds(fileGuids, captureGroup);
		}
	}
}
namespace Calbedex.Plugins.Core.RPC.Commands
{
	/// <summary>
	/// Read-only session queries for the front end, each answered directly by FeatureFlags,
	/// LocaleProvider or the analytics config.
	/// </summary>
	[Command]
	internal class SessionCommands : CommandRegistryBase
	{
		public override string CommandsNamespace => CommandNamespaces.Get(-1815616431);

		public string GetProjectName()
		{
			return FeatureFlags.GetProjectName();
		}

		public bool IsProjectBlocked()
		{
			return FeatureFlags.IsProjectBlocked();
		}

		public KeyValueStringString GetLanguage()
		{
			return LocaleProvider.GetLanguage(LanguageSetting.Current);
		}

		public string GetUserEmail()
		{
			return FeatureFlags.GetUserEmail();
		}

		public string GetUserFullName()
		{
			return FeatureFlags.GetUserFullName();
		}

		public bool IsLoggedIn()
		{
			return FeatureFlags.IsLoggedIn();
		}

		public bool IsModulePermittedForProject(string module)
		{
			// If module names no ModuleKind member, TryParse leaves result at the enum's default
			// value, and that default is what gets checked.
			ModuleKind result;
			Enum.TryParse<ModuleKind>(module, out result);
			// returnTrueForSuperPro is passed as false, so the answer is not forced to true for
			// that case.
			return FeatureFlags.IsModulePermitted(result, returnTrueForSuperPro: false);
		}

		public MatomoConfig GetMatomoConfig()
		{
			// Returns null instead of a config when analytics is disabled, so callers must handle
			// null.
			if (!MatomoConfig.IsMatomoEnabled())
			{
				return null;
			}
			return MatomoConfig.GetMatomoConfig();
		}
	}
}
namespace Calbedex.Plugins.Core.Shared.AssemblyConfig
{
	/// <summary>
	/// Elements in the assembly-binding namespace must carry it on every XmlRoot and XmlElement, or
	/// XmlSerializer will not match them. The configuration and runtime elements sit in no
	/// namespace.
	/// </summary>
	[XmlRoot(ElementName = "assemblyBinding", Namespace = "urn:schemas-microsoft-com:asm.v1")]
	[ComVisible(true)]
	public class AssemblyBinding
	{
		[XmlElement(ElementName = "dependentAssembly", Namespace = "urn:schemas-microsoft-com:asm.v1")]
		public List<DependentAssembly> DependentAssembly { get; set; }
	}
	[XmlRoot(ElementName = "assemblyIdentity", Namespace = "urn:schemas-microsoft-com:asm.v1")]
	[ComVisible(true)]
	public class AssemblyIdentity
	{
		[XmlAttribute(AttributeName = "name")]
		public string Name { get; set; }

		[XmlAttribute(AttributeName = "publicKeyToken")]
		public string PublicKeyToken { get; set; }
	}
	[XmlRoot(ElementName = "bindingRedirect", Namespace = "urn:schemas-microsoft-com:asm.v1")]
	[ComVisible(true)]
	public class BindingRedirect
	{
		/// <summary>
		/// Only the target version is mapped; other bindingRedirect attributes are not read into
		/// this object.
		/// </summary>
		[XmlAttribute(AttributeName = "newVersion")]
		public string NewVersion { get; set; }
	}
	[XmlRoot(ElementName = "configuration")]
	[ComVisible(true)]
	public class Configuration
	{
		[XmlElement(ElementName = "runtime")]
		public Runtime Runtime { get; set; }
	}
	[XmlRoot(ElementName = "dependentAssembly", Namespace = "urn:schemas-microsoft-com:asm.v1")]
	[ComVisible(true)]
	public class DependentAssembly
	{
		[XmlElement(ElementName = "assemblyIdentity", Namespace = "urn:schemas-microsoft-com:asm.v1")]
		public AssemblyIdentity AssemblyIdentity { get; set; }

		[XmlElement(ElementName = "bindingRedirect", Namespace = "urn:schemas-microsoft-com:asm.v1")]
		public BindingRedirect BindingRedirect { get; set; }
	}
	/// <summary>
	/// Top of the tree: root holds configuration elements, each with a runtime whose
	/// assemblyBinding lists dependentAssembly entries. Each entry pairs an assemblyIdentity with a
	/// bindingRedirect.
	/// </summary>
	[XmlRoot(ElementName = "root")]
	[ComVisible(true)]
	public class Root
	{
		[XmlElement(ElementName = "configuration")]
		public List<Configuration> Configuration { get; set; }
	}
	[XmlRoot(ElementName = "runtime")]
	[ComVisible(true)]
	public class Runtime
	{
		[XmlElement(ElementName = "assemblyBinding", Namespace = "urn:schemas-microsoft-com:asm.v1")]
		public List<AssemblyBinding> AssemblyBindings { get; set; }
	}
}
namespace Calbedex.Plugins.Core.Shared.Models
{
	/// <summary>
	/// A data item's identity is its Guid alone. Equals, CompareTo and GetHashCode all ignore Name,
	/// so two items with the same Guid but different names count as equal.
	/// </summary>
	public abstract class Plugin_AbstractData : IComparable, IDataItem
	{
		public string Name { get; set; }

		public string Guid { get; set; }

		public override bool Equals(object obj)
		{
			// An argument that is not a data item yields a null Guid, which equals this item only
			// when its own Guid is null too.
			return ((obj as Plugin_AbstractData)?.Guid ?? null) == Guid;
		}

		public int CompareTo(object obj)
		{
			// Uses string.CompareTo, which is culture-sensitive and returns a positive value for a
			// null argument. A non-data object, or one without a Guid, therefore sorts before this
			// item.
			return Guid.CompareTo((obj as Plugin_AbstractData)?.Guid ?? null);
		}

		public override int GetHashCode()
		{
			// Equal Guids give equal hashes, matching Equals. When Guid is null the nullable sum
			// is null, and GetValueOrDefault returns 0.
			return (unchecked(-1407724873 * -1521134295) + Guid?.GetHashCode()).GetValueOrDefault();
		}

		public override string ToString()
		{
			// Joins Name, a fixed separator and Guid; a null part contributes an empty string
			// under concatenation.
			return Name + CommandNamespaces.Get(-1815620194) + Guid;
		}
	}
}
namespace Calbedex.Plugins.Core.Shared.Services
{
	/// <summary>
	/// Base for commands tied to a host window; the host kept here is used only to reach and close
	/// that window.
	/// </summary>
	internal abstract class AbstractServiceCommand : CommandRegistryBase
	{
		private readonly CommandServiceHost _host;

		protected AbstractServiceCommand(CommandServiceHost host)
		{
			_host = host;
		}

		public void CloseWindow(bool refreshParent = false)
		{
			_host.GetWindow().Close();
		}
	}
	/// <summary>
	/// Page-level calls that every client service inherits. Methods without parameters still pass
	/// an empty array, so InvokeClientMethod always receives an argument list.
	/// </summary>
	public class BaseClientService : ClientServiceBase
	{
		public override string ClientServiceNamespace => CommandNamespaces.Get(-1815619950);

		public void ReloadPage()
		{
			InvokeClientMethod(MethodBase.GetCurrentMethod(), new object[0]);
		}

		public void LockPage()
		{
			InvokeClientMethod(MethodBase.GetCurrentMethod(), new object[0]);
		}

		public void UnlockPage()
		{
			InvokeClientMethod(MethodBase.GetCurrentMethod(), new object[0]);
		}

		public void SendMessage(string translatedMessage, MessageLevels.Level notificationType, int timeout)
		{
			InvokeClientMethod(MethodBase.GetCurrentMethod(), new object[3] { translatedMessage, notificationType, timeout });
		}

		public void ConfirmWindowClose()
		{
			InvokeClientMethod(MethodBase.GetCurrentMethod(), new object[0]);
		}
	}
}
namespace Calbedex.Plugins.Core.Upload.RPC.ClientServices
{
	/// <summary>
	/// Client-side calls for the upload dialog, following the same pattern of sending the current
	/// method's metadata plus its arguments in parameter order.
	/// </summary>
	internal class UploadClientService : BaseClientService
	{
		public override string ClientServiceNamespace => CommandNamespaces.Get(-1815656839);

		public void ExportProcessingInfoUI(PluginWeb_ExportResult exportResult)
		{
			InvokeClientMethod(MethodBase.GetCurrentMethod(), new object[1] { exportResult });
		}

		public void UpdateAngularWebFiles(List<PluginWeb_File> updatedFiles)
		{
			InvokeClientMethod(MethodBase.GetCurrentMethod(), new object[1] { updatedFiles });
		}

		public void AddWarningMsgForFile(string fileGUID, string msg, string handle)
		{
			InvokeClientMethod(MethodBase.GetCurrentMethod(), new object[3] { fileGUID, msg, handle });
		}

		public void AddErrorMsgForFile(string fileGUID, string msg, string handle)
		{
			InvokeClientMethod(MethodBase.GetCurrentMethod(), new object[3] { fileGUID, msg, handle });
		}

		/// <summary>
		/// Wraps the single id in a one-element list and forwards it. GetCurrentMethod is evaluated
		/// inside UpdateVisibilityForColumns, so the client receives that method's metadata, not
		/// this one's.
		/// </summary>
		public void UpdateColumnVisibility(EntityId columnId, bool newVisibility)
		{
			List<EntityId> columnIds = new List<EntityId> { columnId };
			UpdateVisibilityForColumns(columnIds, newVisibility);
		}

		public void UpdateVisibilityForColumns(List<EntityId> columnIds, bool newVisibility)
		{
			InvokeClientMethod(MethodBase.GetCurrentMethod(), new object[2] { columnIds, newVisibility });
		}

		public void SendErrorOverlayParameters(PluginWeb_ErrorOverlayParams errorParams)
		{
			InvokeClientMethod(MethodBase.GetCurrentMethod(), new object[1] { errorParams });
		}

		public void ModelTypesGenerator(CustomPropertyId customPropertyIdEnum, CustomMappingPropertyId customMappingPropertyId)
		{
			InvokeClientMethod(MethodBase.GetCurrentMethod(), new object[2] { customPropertyIdEnum, customMappingPropertyId });
		}
	}
}
namespace Calbedex.Plugins.Core.Upload.RPC.Commands
{
	/// <summary>
	/// Commit pattern for basepoints: Initialize supplies the list, CanCommit gates a choice, and
	/// Commit passes it to SelectBasepoint without checks of its own.
	/// </summary>
	[Command]
	internal class BasepointSelectorCommands : CommandRegistryBase, ICommitter<PluginWeb_Basepoint, List<PluginWeb_Basepoint>>
	{
		private readonly BasepointService _instance;

		public override string CommandsNamespace => CommandNamespaces.Get(-1815656872);

		internal BasepointSelectorCommands(BasepointService instance)
		{
			_instance = instance;
		}

		public void Commit(PluginWeb_Basepoint obj)
		{
			_instance.SelectBasepoint(obj);
		}

		public bool CanCommit(PluginWeb_Basepoint obj)
		{
			// A missing object or empty Id is refused before the service is consulted.
			if (obj == null || string.IsNullOrEmpty(obj.Id))
			{
				return false;
			}
			if (!_instance.IsSelectable(obj))
			{
				return false;
			}
			PluginWeb_Basepoint pluginWeb_Basepoint = _instance.GetCurrentBasepoint();
			// Confirmation is asked only when a different basepoint is already current.
			// Reselecting the current one, or choosing when none is set, skips the dialog.
			if (pluginWeb_Basepoint != null && obj.Id != pluginWeb_Basepoint.Id)
			{
				MessageBoxResult? num = MessageBoxHelper.Show(string.Empty, MessageTexts.ChangeBasepointTitle.Translate(), MessageTexts.ChangeBasepointQuestion.Translate(), MessageTexts.ConfirmButton.TranslateButton(), MessageTexts.CancelButton.TranslateButton());
				// No value or No refuses the change; anything else falls through to true. Example:
				// with current Id "A" and obj Id "B", a No answer gives false and a Yes answer
				// gives true.
				if (!num.HasValue || (num.HasValue && num.Value == MessageBoxResult.No))
				{
					return false;
				}
			}
			return true;
		}

		public List<PluginWeb_Basepoint> Initialize()
		{
			return _instance.GetBasepoints();
		}

		public PluginWeb_Basepoint GetCurrentBasepoint()
		{
			return _instance.GetCurrentBasepoint();
		}

		public PluginWeb_Basepoint GetLastUploadedBasepoint()
		{
			return _instance.GetLastUploadedBasepoint();
		}
	}
	/// <summary>
	/// Same commit pattern for buildings; only the Building inside the commit data reaches
	/// BuildingService, for both the check and the selection.
	/// </summary>
	[Command]
	internal class BuildingSelectorCommands : CommandRegistryBase, ICommitter<PluginWeb_BuildingCommitData, List<PluginWeb_Building>>
	{
		private readonly BuildingService _instance;

		public override string CommandsNamespace => CommandNamespaces.Get(-1815656958);

		internal BuildingSelectorCommands(BuildingService instance)
		{
			_instance = instance;
		}

		public void Commit(PluginWeb_BuildingCommitData pluginWebBuildingCommitData)
		{
			_instance.SelectBuilding(pluginWebBuildingCommitData.Building);
		}

		public bool CanCommit(PluginWeb_BuildingCommitData pluginWebBuildingCommitData)
		{
			return _instance.CanSelectBuilding(pluginWebBuildingCommitData.Building);
		}

		public List<PluginWeb_Building> Initialize()
		{
			return _instance.GetBuildings();
		}
	}
}
