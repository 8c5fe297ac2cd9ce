/*
 * Hosts one browser view inside a user control and exposes it as a session named by the key it was
 * built with. OpenDocument clears the layout grid, then creates, optionally navigates and adds a
 * new BrowserView. Later navigation, command and service calls act on that view. Closed handlers
 * are combined lock-free and raised on disposal.
 */
using Calbedex.Plugins.Core.Shared.Services;
using System;
using System.Threading;
using System.Windows.Controls;
using TalbeZa.WebView2Services;

namespace App.Export
{
	public partial class WebPanel : UserControl, ISession, IDisposable
	{
		private BrowserView view;
		protected readonly string pageKey;
		private bool disposed;
		private EventHandler closed;

		public WebPanel(string key)
		{
			pageKey = key;
			ComponentLoader.LoadComponent(this, StringResolver.ResolveString(194151564));
		}

		public void AddClosed(EventHandler handler)
		{
			EventHandler current = closed;
			EventHandler previous;
			// This is a compare-and-swap loop: if another thread changed closed between the read
			// and the exchange, the combine is retried against the newer list.
			do
			{
				previous = current;
				EventHandler combined = (EventHandler)Delegate.Combine(previous, handler);
				current = Interlocked.CompareExchange(ref closed, combined, previous);
			}
			while (current != previous);
		}

		public void RemoveClosed(EventHandler handler)
		{
			EventHandler current = closed;
			EventHandler previous;
			do
			{
				previous = current;
				EventHandler remaining = (EventHandler)Delegate.Remove(previous, handler);
				current = Interlocked.CompareExchange(ref closed, remaining, previous);
			}
			while (current != previous);
		}

		public string GetId()
		{
			return pageKey;
		}

		public void OpenDocument(SourceKind kind, string address, CallbackBundle callbacks)
		{
			// Any earlier view is disposed and removed first, so the grid holds only the view
			// created here.
			Refresh();
			BrowserView browser = new BrowserView(kind, address, callbacks.OnError, callbacks.Confirmed);
			view = browser;
			if (callbacks.Link != null)
			{
				SetEndpoint(callbacks.Link);
			}
			LayoutGrid.Children.Add(view);
		}

		public void ExecuteService<ClientServiceType>(Action<ClientServiceType> callback) where ClientServiceType : BaseClientService, new()
		{
			ServiceInvokeState<ClientServiceType> state = new ServiceInvokeState<ClientServiceType>();
			state.Callback = callback;
			state.Owner = this;
			// With no view yet, the callback is silently dropped; otherwise it runs on a new
			// thread.
			if (view != null)
			{
				ThreadingHelper.RunOnNewThread(state.Invoke);
			}
		}

		public bool IsActive()
		{
			if (view != null && view.IsVisible)
			{
				// This is true only when a view exists, the view is visible and the panel itself
				// is visible.
				return IsVisible;
			}
			return false;
		}

		public BrowserView GetPage()
		{
			return view;
		}

		public void RunCommand<ServiceCommandsType>(ServiceCommandsType commands) where ServiceCommandsType : CommandRegistryBase
		{
			if (view != null && !disposed)
			{
				view.RunCommands(commands);
			}
		}

		public void SetEndpoint(Uri endpoint)
		{
			if (view != null)
			{
				// Invoke moves the assignment onto the UI thread and waits for it, so worker
				// threads can navigate.
				Dispatcher.Invoke(delegate
				{
					view.Source = endpoint;
				});
			}
			else
			{
				Logger.LogFatal($"The web view is not present, cannot navigate to {endpoint}", null);
			}
		}

		public void Stop()
		{
			Focus();
		}

		public void Refresh()
		{
			foreach (object child in LayoutGrid.Children)
			{
				IDisposable disposable = child as IDisposable;
				if (disposable != null)
				{
					disposable.Dispose();
				}
			}
			LayoutGrid.Children.Clear();
		}

		public void NavigateToPage(EntityId entityId, string baseAddress, string suffix)
		{
			string id = entityId.ToString();
			// The parts are joined with "/" as given, so a null suffix still leaves a trailing
			// slash: base "a", id "7" and no suffix give "a/7/".
			string address = JoinPath(new string[3] { baseAddress, id, suffix ?? "" });
			SetEndpoint(new Uri(address));
		}

		public void SetHandle(nint handle)
		{
		}

		public nint GetHandle()
		{
			return IntPtr.Zero;
		}

		private string JoinPath(string[] parts)
		{
			string separator = "/";
			return string.Join(separator, parts);
		}

		protected virtual void Dispose2(bool disposing)
		{
			if (disposed)
			{
				return;
			}
			if (disposing)
			{
				try
				{
					// Exceptions from handlers are swallowed, so Refresh still disposes the view.
					closed?.Invoke(this, EventArgs.Empty);
				}
				catch
				{
				}
				Refresh();
			}
			// This is set even when disposing is false, so later Dispose calls do nothing and
			// RunCommand stops forwarding.
			disposed = true;
		}

		public void Dispose()
		{
			Dispose2(disposing: true);
			GC.SuppressFinalize(this);
		}

		private sealed partial class ServiceInvokeState<T> where T : BaseClientService, new()
		{
			public Action<T> Callback;
			public WebPanel Owner;
		}
	}
}
