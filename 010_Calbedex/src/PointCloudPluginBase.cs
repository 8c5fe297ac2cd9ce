/*
 * Serves as the base for a point-cloud plugin running inside a host session. CreateCommandSet gets
 * the session from the subclass and registers the shared commands together with a
 * PointCloudServiceCommands bound to this instance. ValidateStart checks that the CAD view is
 * enabled, that a project is open and that the feature is available, and then loads the files. The
 * status, selection and progress methods forward to PointCloudClientService through the stored
 * session. Call order matters: session and commands are set only by CreateCommandSet, and files
 * only by ValidateStart, so they are null until those run.
 */
using System.Collections.Generic;
using System.Linq;
using Calbedex.Plugins.Core.PointClouds.Frontend;
using Calbedex.Plugins.Core.PointClouds.Frontend.Models;
using Calbedex.Plugins.Core.RPC.Commands;
using TalbeZa.Core.SharedCommands;

public abstract class PointCloudPluginBase : IServiceHost
{
	private ISession session;

	private PointCloudServiceCommands commands;

	private List<PluginWeb_PointCloudFile> files;

	private List<PluginWeb_PointCloudCaptureGroup> captureGroups;

	private readonly PointCloudExporter exporter;

	protected abstract ISession GetClientService();

	protected internal abstract List<ColoredPoint> GetFilesByProject(string projectKey);

	protected abstract List<PluginWeb_PointCloudFile> LoadFiles();

	protected PointCloudPluginBase()
	{
		this.exporter = new PointCloudExporter(this);
	}

	internal void UpdateFileStatus(string fileId, PluginWeb_PointCloudFileStatus status, string message)
	{
		// Uses the session stored by CreateCommandSet, so this must not be called before that
		// method has run.
		this.GetSessionHost().ExecuteService<PointCloudClientService>(this.session, service => service.UpdatePointCloudFileStatus(fileId, status, message));
	}

	internal void SelectCaptureGroup(string groupId)
	{
		this.GetSessionHost().ExecuteService<PointCloudClientService>(this.session, service => service.UpdateSelectedCaptureGroupId(groupId));
	}

	internal void ReportProgress(string text, int? percent)
	{
		// The percent is passed through as given, including null.
		this.GetSessionHost().ExecuteService<PointCloudClientService>(this.session, service => service.UpdatePointCloudProcessingProgress(new PluginWeb_PointCloudProcessingProgressInfo
		{
			Text = text,
			Percent = percent
		}));
	}

	protected sealed override SessionBundle CreateCommandSet()
	{
		SessionBundle result = default(SessionBundle);
		// The session is stored so that later service calls reach this same session.
		this.session = this.GetClientService();
		result.Session = this.session;
		List<CommandRegistryBase> commandList = new List<CommandRegistryBase>();
		commandList.Add(new WebViewSharedCommands
		{
			WebViewSharedCommandsBehaviour = new PluginWebViewSharedCommandsBehaviour()
		});
		commandList.Add(new SessionCommands());
		this.commands = new PointCloudServiceCommands(this);
		commandList.Add(this.commands);
		result.Commands = commandList;
		return result;
	}

	public override void AddCommands(ref List<CommandRegistryBase> commandList)
	{
		base.AddCommands(ref commandList);
		// Adds the same instance created in CreateCommandSet. If that method has not run yet, a
		// null is added.
		commandList.Add(this.commands);
	}

	protected sealed override bool ValidateStart()
	{
		ICadView view = this.GetCadView();
		ArgumentGuard.RequireNotNull(view, StringResolver.ResolveString(194130438), StringResolver.ResolveString(194135838));
		// If the view is disabled, a login window is shown and the view is checked again. If it is
		// still disabled, startup fails with a fatal log.
		if (!view.IsEnabled())
		{
			ISessionHost host = this.GetSessionHost();
			LoginWindowLauncher.Show(host);
		}
		if (!view.IsEnabled())
		{
			Logger.LogFatal(StringResolver.ResolveString(194135770), null);
			return false;
		}
		// An Id of 0 is rejected: a fatal error is logged, the dispatcher is closed and startup
		// fails.
		if (this.GetProjectContext().Id == 0L)
		{
			Logger.LogFatal(string.Format(StringResolver.ResolveString(194135702), this.GetProjectContext()), null);
			Dispatcher2.Close();
			return false;
		}
		// An unavailable feature makes startup fail without a message.
		if (!FeatureFlags.IsAvailable(ChildItem.PointCloud, true))
		{
			return false;
		}
		// The using block disposes the busy indicator on every exit, including the early return.
		using (Dispatcher2.GetBusyIndicator().ShowBusy(Messages.CreateFromCadProgram(ProjectContext.GetCadProgram())))
		{
			this.files = this.LoadFiles();
			// When no files are found, the user sees an information box with an OK button and
			// no-op callbacks, and startup fails.
			if (this.files.Count == 0)
			{
				MessageBoxCommands.MessageBoxRequest request = new MessageBoxCommands.MessageBoxRequest
				{
					ButtonKind = MessageBoxCommands.MessageBoxButtonType.okStyle,
					Text = Messages.Message194146934.Localize(),
					Callback = () => { }
				};
				Dispatcher2.ShowMessageBox(Messages.Message194148751.Localize(), Messages.Message194142973.Localize(), MessageBoxCommands.MessageBoxIconType.information, () => { }, new MessageBoxCommands.MessageBoxRequest[]
				{
					request
				});
				return false;
			}
		}
		return base.ValidateStart();
	}

	public List<PluginWeb_PointCloudFile> Files()
	{
		return this.files;
	}

	public List<PluginWeb_PointCloudCaptureGroup> CaptureGroups()
	{
		// Rebuilds the list on every call from the project's entries. Each group's Guid is the
		// entry's counter as text.
		this.captureGroups = (from captureGroup in FeatureFlags.GetCurrent().GetSession().GetEntries(this.GetProjectContext().Id)
		select new PluginWeb_PointCloudCaptureGroup
		{
			Guid = captureGroup.GetCounter().ToString(),
			Name = captureGroup.Name
		}).ToList();
		return this.captureGroups;
	}

	public PluginWeb_PointCloudExportResult ExportSelectedFiles(List<string> selectedIds, PluginWeb_PointCloudCaptureGroup captureGroup)
	{
		// The result keeps the order of files, not of selectedIds. Ids that match no file are
		// ignored, and Contains scans the list once per file.
		List<PluginWeb_PointCloudFile> list = (from file in this.files
		where selectedIds.Contains(file.Guid)
		select file).ToList();
		return this.exporter.Export(this.GetProjectContext().Id, list, captureGroup);
	}
}
