using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;

using Autodesk.Navisworks.Api.Plugins;

using App.Export;
using Calbedex.Plugins.Core.Comments;
using Calbedex.Plugins.Navisworks.ClashDetection;
using Calbedex.Plugins.Navisworks.Comments;
using TalbeZa.Core.ViewManagers;

/// <summary>
/// Navisworks plugin that opens the clash detection pane and web comment sessions for the folder
/// given in the start parameter.
/// </summary>
internal sealed class ClashDetectionPlugin : CommentsPluginBase
{

	#region Fields
	private AppFlags _framePlugin;

	private NavisworksViewManager _context;

	private ClashServiceCommands _clashCommands;
	private ClashPane _navisworksPlugin;

	#endregion Fields

	/// <summary>
	/// Returns true when signed in; otherwise shows a message box and returns false.
	/// </summary>
	public bool EnsureReady()
	{
		if (CanStart())
		{
			return true;
		}

		MessageBox.Show(Messages.Message194144281.GetText(), Messages.Message194144296.GetText(), MessageBoxButton.OK);
		return false;
	}

	private bool CanStart()
	{
		return IsSignedIn();
	}

	/// <inheritdoc />
	protected override void OnExecuteComplete()
	{
		// Subscribes so that a visibility change of the dock pane tears the session down.
		_framePlugin.AddVisibilityChangedHandler(NavisworksPluginOnDockPaneVisibilityChanged);
		base.OnExecuteComplete();

	}

	private void NavisworksPluginOnDockPaneVisibilityChanged(object sender, EventArgs e)
	{
		TearDown();
	}

	/// <summary>
	/// Unsubscribes first so the handler cannot run again while the session host and resources are
	/// being released.
	/// </summary>
	private void TearDown()
	{
		_framePlugin.RemoveVisibilityChangedHandler(NavisworksPluginOnDockPaneVisibilityChanged);
		GetSessionHost()?.Dispose();
		ReleaseResources();
	}


	/// <inheritdoc />
	protected override void OnExecuteCompleteTaskAsyncComplete()
	{
		base.OnExecuteCompleteTaskAsyncComplete();
		ReleasePane();
	}

	/// <inheritdoc />
	protected override void OnExecuteTaskAsyncComplete()
	{
		ReleasePane();
	}

	/// <summary>
	/// Reset is null-conditional because the frame plugin is only assigned when BuildServices found
	/// an enabled dock pane record.
	/// </summary>
	private void ReleasePane()
	{
		_framePlugin?.HidePane();
		Dispose();
	}

	/// <inheritdoc />
	protected override ISession BuildServices(ref List<CommandRegistryBase> menuItems)
	{
		// The pane and web sessions need the interactive GUI, so automated runs are refused.
		if (Autodesk.Navisworks.Api.Application.IsAutomated)
		{
			throw new InvalidOperationException(StringResolver.ResolveString(194186848));
		}

		// Services are built only when the pane's plugin record exists, is a dock pane record and
		// is enabled; otherwise null is returned and no pane exists.
		PluginRecord mypluginrec = Autodesk.Navisworks.Api.Application.Plugins.FindPlugin(StringResolver.ResolveString(194186804));
		if (mypluginrec != null)
		{
			if (mypluginrec is DockPanePluginRecord && mypluginrec.IsEnabled)
			{

				// The plugin is loaded on demand so LoadedPlugin can be cast below.
				if (mypluginrec.LoadedPlugin == null)
				{
					mypluginrec.LoadPlugin();
				}

				_context = new NavisworksViewManager(Autodesk.Navisworks.Api.Application.ActiveDocument);
				IClashTestService cmds = new NavisworksClashCommands(_context, this);
				_clashCommands = ClashServiceCommands.GetClashServiceCommands(cmds, this);
				menuItems.Add(_clashCommands);


				_framePlugin = mypluginrec.LoadedPlugin as AppFlags;
				// Kept hidden until OpenPane has loaded content for a folder.
				_framePlugin.Visible = false;
				_framePlugin.Refresh();
				_navisworksPlugin = new ClashPane();


				return _navisworksPlugin;
			}
		}

		return null;
	}

	/// <inheritdoc />
	protected override ICommentCreator CreateCommentBackend()
	{
		return new NavisworksCommentsCommands(_context, this);
	}



	/// <inheritdoc />
	protected override void OnOnSubscribeApplicationGUIEvents()
	{
		Autodesk.Navisworks.Api.Application.Gui.Closing += MainWindowOnClosing;
	}

	private void MainWindowOnClosing(object sender, CancelEventArgs e)
	{
		// Releases the session host when the main window closes.
		GetSessionHost().Dispose();

	}

	/// <inheritdoc />
	protected override void OnOnUnSubscribeApplicationGUIEvents()
	{
		Autodesk.Navisworks.Api.Application.Gui.Closing -= MainWindowOnClosing;

	}

	/// <inheritdoc />
	protected override void OnExecute()
	{
		Logger.LogInfo(StringResolver.ResolveString(194185721), null);
		Logger.LogDebug(StringResolver.ResolveString(194185629) + CommentsPluginBase.ResolveSolutionPath(), null);

		// Without a folder id from the start parameter nothing is opened.
		EntityId? folderId = GetStartParameter()?.FolderId;
		if (folderId.HasValue)
		{
			if (folderId.HasValue)
			{
				// Opening is done through ThreadingHelper.Send because it touches WPF and
				// Navisworks UI objects.
				ThreadingHelper.Send(() => { OpenPane(folderId); }, null);
			}
		}
	}

	/// <summary>
	/// Does nothing if BuildServices did not set up the frame plugin.
	/// </summary>
	private void OpenPane(EntityId? folderId)
	{
		if (_framePlugin != null)
		{
			string paneUrl = string.Concat(GetSolutionName(), StringResolver.ResolveString(194133493));
			// The pane loads the solution address joined with a fixed suffix, for the given
			// folder.
			_navisworksPlugin.Load(folderId.Value, paneUrl, null);
			_framePlugin.SelectItem(_navisworksPlugin);
			_framePlugin.ActivatePane();
			_framePlugin.Visible = true;
			GetSessionHost().Attach(_navisworksPlugin);
		}
	}

	/// <summary>
	/// Opens a new comment link session for the current start folder.
	/// </summary>
	public void ScheduleRefresh()
	{
		EntityId? viewpointId = GetStartParameter()?.FolderId;
		ThreadingHelper.Send(() => { Open(viewpointId); }, null);
	}

	private void Open(EntityId? viewpointId)
	{
		CommentLinkSession session = new CommentLinkSession();
		TrackSession(session);
		List<CommandRegistryBase> pluginMenuItems = new List<CommandRegistryBase>();
		pluginMenuItems.Add(_clashCommands);
		AddCommands(ref pluginMenuItems);

		string webApplicationURL = GetSolutionName();
		string relativePath = string.Concat(StringResolver.ResolveString(194186942), viewpointId.ToString(), StringResolver.ResolveString(194186917));
		// The address is the solution address plus a relative path built around the folder id.
		Uri uri = new Uri(AppUtils.BuildPath(webApplicationURL, new string[] { relativePath }));
		GetSessionHost().RegisterCommands<CommandRegistryBase>(session, pluginMenuItems, uri);
		GetSessionHost().Attach(session);
	}

	/// <summary>
	/// Opens a web session for a new issue of the given type and title in the current start folder.
	/// </summary>
	public void OpenIssueLink(string issueType, string title)
	{
		EntityId? viewpointId = GetStartParameter()?.FolderId;
		ThreadingHelper.Send(() => { Publish(title, viewpointId, issueType); }, null);
	}

	private void Publish(string title, EntityId? viewpointId, string issueType)
	{
		DisplayLimits session = new DisplayLimits();
		TrackSession(session);
		List<CommandRegistryBase> pluginMenuItems = new List<CommandRegistryBase>();
		pluginMenuItems.Add(_clashCommands);
		AddCommands(ref pluginMenuItems);

		string webApplicationURL = GetSolutionName();
		// The title is escaped so spaces, slashes or ampersands in it cannot change the path or
		// query of the built address.
		title = Uri.EscapeDataString(title);
		string relativePath = string.Concat(new string[]
		{
			StringResolver.ResolveString(194186942),
			viewpointId.ToString(),
			StringResolver.ResolveString(194186825),
			issueType,
			StringResolver.ResolveString(194122046),
			title
		});
		Uri uri = new Uri(AppUtils.BuildPath(webApplicationURL, new string[] { relativePath }));
		GetSessionHost().RegisterCommands<CommandRegistryBase>(session, pluginMenuItems, uri);
		GetSessionHost().Attach(session);
	}

	/// <summary>
	/// When the session closes, its id is passed to the session host's SetName.
	/// </summary>
	private void TrackSession(SettingsBase2 session)
	{
		session.AddClosed((sender, e) => GetSessionHost().SetName(session.GetId()));
	}

	/// <inheritdoc />
	protected override void OnActivated(ValidationEventArgs e)
	{
		if (_navisworksPlugin != null)
		{
			string paneUrl = GetSolutionName() + StringResolver.ResolveString(194133493);
			EntityId? folderId = e.Target.FolderId;
			// Reloads the pane for the folder of the activation target, but only once the pane has
			// been created.
			if (folderId.HasValue)
			{
				_navisworksPlugin.Load(folderId.Value, paneUrl, null);
			}
		}

		base.OnActivated(e);
	}
}
