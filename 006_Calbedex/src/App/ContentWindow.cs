/*
 * Builds a window whose title combines session values with a caller title, and hosts one
 * ContentFrame in its LayoutGrid. SetContentFrame disposes the previous frame and children, then
 * stores the new frame. It adds the frame to the grid only when a check on the frame passes.
 * Navigation runs synchronously on the window's dispatcher and uses the stored frame. Closing
 * first disposes the window, which clears and disposes the frame, and then raises Disposed.
 */
using Calbedex.Plugins.Core.Shared.Services;
using System;
using System.ComponentModel;
using System.Windows;

namespace App
{
	public partial class ContentWindow : Window, IContentHost, IDisposable
	{
		private ContentFrame contentFrame;

		private bool disposed;

		protected readonly string PageName;

		public event EventHandler Disposed;

		public ContentWindow(string pageName, int height, int width, string title, int minHeight = 0, int minWidth = 0)
		{
			Calbedex.Plugins.Core.RPC.CADServiceCommandsCADProgramEnum cADProgram = SessionInfo.jya();
			string text;
			if (string.IsNullOrWhiteSpace(cADProgram.ToString()))
			{
				text = string.Empty;
			}
			else
			{
				cADProgram = SessionInfo.jya();
				text = cADProgram.ToString();
			}
			// text2 is the session program as text, or empty when its text is blank.
			string text2 = text;
			// A non-blank session value is wrapped in parentheses; for example "X" becomes " (X)".
			string text3 = (!string.IsNullOrWhiteSpace(SessionInfo.jyf())) ? (" (" + SessionInfo.jyf() + ")") : string.Empty;
			PageName = pageName;
			// With program "P", extra " (X)" and title "T", this gives "Calbedex App - P -  (X) -
			// T".
			base.Title = "Calbedex App - " + text2 + " - " + text3 + " - " + title;
			base.Height = height;
			base.Width = width;
			base.MinHeight = minHeight;
			base.MinWidth = minWidth;
			// Registered before OnWindowClosing, so on Closing the window is disposed before
			// Disposed is raised.
			base.Closing += DisposeOnClosed;
			ComponentLoader.gpb(this, "page://StandardSmartPlugins.XamlPopup.MainWindowFloatable.xaml");
			base.Icon = ee.dhk("Calbedex.png");
			base.Closing += OnWindowClosing;
		}

		private void OnWindowClosing(object sender, CancelEventArgs e)
		{
			try
			{
				// Handler exceptions are swallowed so the window can continue closing.
				Disposed?.Invoke(this, EventArgs.Empty);
			}
			catch
			{
			}
		}

		public string GetPageName()
		{
			return PageName;
		}

		public void Display(ContentContext context, string address, NavigationOptions options)
		{
			ContentFrame frame = new ContentFrame(context, address, options.dep, options.deq);
			// SetContentFrame clears and disposes the previous frame; Display itself does not.
			SetContentFrame(frame);
			if (options.der != null)
			{
				NavigateTo(options.der);
			}
		}

		public void SetContentFrame(ContentFrame frame)
		{
			// This disposes the old frame and sets contentFrame to null before the new frame is
			// stored.
			ClearChildren();
			contentFrame = frame;
			// The frame is stored even when this check fails, so navigation and commands still
			// reach it while it is not in the grid.
			if (atx.nqn(frame, "NavisworksForm"))
			{
				LayoutGrid.Children.Add(frame);
			}
		}

		public bool IsContentVisible()
		{
			if (contentFrame == null)
			{
				return false;
			}
			if (!contentFrame.IsVisible)
			{
				return false;
			}
			return base.IsVisible;
		}

		public void RunWithService<ClientServiceType>(Action<ClientServiceType> callback) where ClientServiceType : BaseClientService, new()
		{
			ServiceCallState<ClientServiceType> state = new ServiceCallState<ClientServiceType>();
			state.Callback = callback;
			state.Owner = this;
			// With no frame, the state is built but the callback is never run.
			if (contentFrame != null)
			{
				il.elx(new Action(state.Execute));
			}
		}

		public ContentFrame GetContentFrame()
		{
			return contentFrame;
		}

		public void SendCommands<ServiceCommandsType>(ServiceCommandsType commands) where ServiceCommandsType : ServiceCommandBase
		{
			if (contentFrame != null && !disposed)
			{
				// Commands are dropped when no frame is stored or after disposal.
				contentFrame.iso(commands);
			}
		}

		public void NavigateTo(Uri target)
		{
			UriSourceSetter setter = new UriSourceSetter();
			setter.Owner = this;
			setter.Target = target;
			if (contentFrame != null)
			{
				base.Dispatcher.Invoke(new Action(setter.ApplySource));
				return;
			}
			// Without a frame the target is only logged and the navigation is lost.
			Logger.ooh().oom(string.Format("MainWindow.addWebViewWindow(parameterUrl.String == null) parameterUrl=[{0}]", setter.Target), null, false, true);
		}

		public void SetFocus()
		{
			Focus();
		}

		public void ClearChildren()
		{
			foreach (object child in LayoutGrid.Children)
			{
				IDisposable disposable = child as IDisposable;
				if (disposable != null)
				{
					disposable.Dispose();
				}
			}
			// Also disposes a frame that was stored but not added to the grid.
			if (contentFrame != null)
			{
				contentFrame.Dispose();
			}
			LayoutGrid.Children.Clear();
			// After this, navigation only logs and commands are dropped until a new frame is set.
			contentFrame = null;
		}

		public virtual void DisposeOnClosed(object sender, EventArgs e)
		{
			// Unsubscribes first, so a later Closing event does not call Dispose again through
			// this handler.
			base.Closing -= DisposeOnClosed;
			Dispose();
		}

		public virtual void NavigateToAddress(string address)
		{
			// Throws UriFormatException for text that is not an absolute address.
			NavigateTo(new Uri(address));
		}

		public virtual void NavigateToParts(string first, string second, string third)
		{
			StringSourceSetter setter = new StringSourceSetter();
			setter.Owner = this;
			// The order is first, third, second, joined by slashes, so "a", "b", "c" give "a/c/b".
			setter.Path = JoinUrlParts(new string[3]
			{
				first,
				third,
				second
			});
			// Unlike NavigateTo, nothing is logged when there is no frame.
			if (contentFrame != null)
			{
				base.Dispatcher.Invoke(new Action(setter.ApplySource));
			}
		}

		protected string JoinUrlParts(string[] parts)
		{
			string separator = "/";
			return string.Join(separator, parts);
		}

		protected virtual void ReleaseResources(bool disposing)
		{
			if (!disposed)
			{
				if (disposing)
				{
					ClearChildren();
				}
				// Set even when disposing is false, so children are not cleared on that path.
				disposed = true;
			}
		}

		public void Dispose()
		{
			ReleaseResources(disposing: true);
			GC.SuppressFinalize(this);
		}

		private sealed class StringSourceSetter
		{
			public ContentWindow Owner;

			public string Path;

			internal void ApplySource()
			{
				ContentFrame frame = Owner.contentFrame;
				// The Uri is parsed inside the dispatcher call, so a malformed path throws from
				// Dispatcher.Invoke.
				frame.Source = new Uri(Path);
			}
		}

		private sealed class UriSourceSetter
		{
			public ContentWindow Owner;

			public Uri Target;

			internal void ApplySource()
			{
				ContentFrame frame = Owner.contentFrame;
				frame.Source = Target;
			}
		}

		private sealed partial class ServiceCallState<TService> where TService : BaseClientService, new()
		{
			public Action<TService> Callback;

			public ContentWindow Owner;
		}
	}
}
