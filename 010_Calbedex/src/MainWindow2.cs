using System;
using System.Windows;
using App.Export;
using Calbedex.Plugins.Core.Shared.Services;

/// <summary>
/// Window of a plug-in's web page: hosts a WebPanel and stands for the page's session.
/// </summary>
public sealed class MainWindow2 : Window, ISession
{
	private readonly WebPanel panel = new WebPanel(Guid.NewGuid().ToString());

	public MainWindow2(int width, int height)
	{
		Width = width;
		Height = height;
		Content = panel;
		// The browser is created here, so command sets given before Navigate reach the page.
		panel.OpenDocument(null, null, default(CallbackBundle));
		Closed += (sender, e) => panel.Dispose();
	}

	/// <summary>
	/// Opens the page at the address with one query value: ("https://a/p", "id", "7") gives
	/// https://a/p?id=7.
	/// </summary>
	public void Navigate(string address, string name, string value)
	{
		panel.SetEndpoint(new Uri(address + "?" + name + "=" + Uri.EscapeDataString(value)));
		Show();
	}

	public void AddClosed(EventHandler handler) => panel.AddClosed(handler);

	public void RemoveClosed(EventHandler handler) => panel.RemoveClosed(handler);

	public string GetId() => panel.GetId();

	public void OpenDocument(SourceKind kind, string path, CallbackBundle callbacks) => panel.OpenDocument(kind, path, callbacks);

	public void ExecuteService<ClientServiceType>(Action<ClientServiceType> action) where ClientServiceType : BaseClientService, new() => panel.ExecuteService(action);

	public void Refresh() => panel.Refresh();

	public void RunCommand<ServiceCommandsType>(ServiceCommandsType command) where ServiceCommandsType : CommandRegistryBase => panel.RunCommand(command);

	public void SetEndpoint(Uri endpoint) => panel.SetEndpoint(endpoint);

	public void Stop() => panel.Stop();

	public bool IsActive() => panel.IsActive();

	public IntPtr GetHandle() => panel.GetHandle();

	public void SetHandle(IntPtr handle) => panel.SetHandle(handle);

	public void Dispose() => Close();
}
