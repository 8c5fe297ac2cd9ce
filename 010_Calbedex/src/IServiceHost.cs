using System;
using System.Collections.Generic;

/// <summary>
/// Base of the plug-in classes whose window is a web page: checks the start, builds the page's
/// session and command sets, and opens the page through a session host. Partial, so that other
/// plug-in bases can add members in their own file.
/// </summary>
public abstract partial class IServiceHost : IDisposable
{
	private ISessionHost sessionHost;

	private ISession session;

	protected abstract SessionBundle CreateCommandSet();

	protected abstract void OnExecute();

	protected abstract void OnInitialized();

	protected abstract void OnFileAdded(string message, LogSink.FileItem notificationType, int timeout);

	protected internal abstract void CloseWindow();

	/// <summary>
	/// Starts the plug-in: when the start check refuses, nothing is opened.
	/// </summary>
	public void Execute()
	{
		if (!ValidateStart())
		{
			return;
		}
		SessionBundle bundle = CreateCommandSet();
		session = bundle.Session;
		foreach (CommandRegistryBase commands in bundle.Commands)
		{
			session.RunCommand(commands);
		}
		OnInitialized();
		OnExecute();
	}

	protected virtual bool ValidateStart()
	{
		return true;
	}

	public virtual void AddCommands(ref List<CommandRegistryBase> commandList)
	{
	}

	/// <summary>
	/// One session host per plug-in, owned by the host's main window.
	/// </summary>
	public ISessionHost GetSessionHost()
	{
		if (sessionHost == null)
		{
			sessionHost = new SessionHost(Autodesk.Navisworks.Api.Application.Gui.MainWindow.Handle);
		}
		return sessionHost;
	}

	protected ICadView GetCadView()
	{
		return FeatureFlags.GetCadView();
	}

	protected UploadJob GetProjectContext()
	{
		return FeatureFlags.GetProject();
	}

	protected UploadJob GetStartParameter()
	{
		return FeatureFlags.GetProject();
	}

	protected string GetSolutionName()
	{
		return GetCadView().GetSettings().GetWebUrl();
	}

	protected void ReleaseResources()
	{
		sessionHost?.Dispose();
		sessionHost = null;
	}

	public void Dispose()
	{
		ReleaseResources();
	}
}
