/*
 * Hosts one ContentFrame inside this control's LayoutGrid. Display disposes and clears any
 * existing children, builds a new frame, stores it, optionally navigates it, and then adds it to
 * the grid. Navigation, service callbacks and commands all go through the stored frame. When no
 * frame is stored they do nothing, except navigation, which logs. Dispose raises Disposed and then
 * disposes and removes the grid children.
 */
using Calbedex.Plugins.Core.Shared.Services;
using System;
using System.Windows.Controls;

namespace App
{
	public partial class ContentPage : UserControl, IContentHost, IDisposable
	{
		/// <summary>
		/// Set by Display and never reset by ClearChildren, so after disposal it still refers to
		/// the old frame, which is why SendCommands also checks disposed.
		/// </summary>
		private ContentFrame contentFrame;

		protected readonly string PageName;

		/// <summary>
		/// Set by the first ReleaseResources call so later Dispose calls do nothing.
		/// </summary>
		private bool disposed;

		public event EventHandler Disposed;

		public ContentPage(string pageName)
		{
			PageName = pageName;
			ComponentLoader.gpb(this, "page://StandardSmartPlugins.XamlPopup.MainWindow.xaml");
		}

		public string GetPageName()
		{
			return PageName;
		}

		public void Display(ContentContext context, string address, NavigationOptions options)
		{
			// Old children are disposed before the new frame is created, so the grid holds only
			// the frame added below.
			ClearChildren();
			ContentFrame frame = new ContentFrame(context, address, options.dep, options.deq);
			contentFrame = frame;
			// contentFrame is already stored here, so NavigateTo sets the source rather than
			// logging, even though the frame is not yet in the grid.
			if (options.der != null)
			{
				NavigateTo(options.der);
			}
			LayoutGrid.Children.Add(contentFrame);
		}

		public void RunWithService<ClientServiceType>(Action<ClientServiceType> callback) where ClientServiceType : BaseClientService, new()
		{
			ServiceCallContext<ClientServiceType> context = new ServiceCallContext<ClientServiceType>();
			context.Callback = callback;
			context.Owner = this;
			// With no frame, the context is built but the callback is never run.
			if (contentFrame != null)
			{
				il.elx(new Action(context.Execute));
			}
		}

		public bool IsContentVisible()
		{
			if (contentFrame == null)
			{
				return false;
			}
			// True only when a frame exists, the frame is visible and this control is visible.
			if (!contentFrame.IsVisible)
			{
				return false;
			}
			return IsVisible;
		}

		public ContentFrame GetContentFrame()
		{
			return contentFrame;
		}

		public void SendCommands<ServiceCommandsType>(ServiceCommandsType commands) where ServiceCommandsType : ServiceCommandBase
		{
			// Commands are dropped silently when there is no frame or after disposal.
			if (contentFrame != null && !disposed)
			{
				contentFrame.iso(commands);
			}
		}

		public void NavigateTo(Uri target)
		{
			ContentSourceSetter setter = new ContentSourceSetter();
			setter.Owner = this;
			setter.Target = target;
			if (contentFrame != null)
			{
				// Dispatcher.Invoke runs the setter synchronously on this control's UI thread, so
				// the source is set before NavigateTo returns, even when called from another
				// thread.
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
			LayoutGrid.Children.Clear();
		}

		public void NavigateToPath(EntityId id, string baseAddress, string suffix)
		{
			string idText = id.ToString();
			// Parts are joined with slashes, so "a", "b" and an empty suffix give "a/b/"
			// before Uri parsing.
			string text = JoinUrlParts(new string[3]
			{
				baseAddress,
				idText,
				suffix ?? string.Empty
			});
			// The Uri constructor throws UriFormatException when the joined text is not an
			// absolute address.
			NavigateTo(new Uri(text));
		}

		private string JoinUrlParts(string[] parts)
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
					try
					{
						// Exceptions from handlers are swallowed so that ClearChildren still runs.
						Disposed?.Invoke(this, EventArgs.Empty);
					}
					catch
					{
					}
					ClearChildren();
				}
				disposed = true;
			}
		}

		public void Dispose()
		{
			ReleaseResources(disposing: true);
			GC.SuppressFinalize(this);
		}

		private sealed class ContentSourceSetter
		{
			public ContentPage Owner;

			public Uri Target;

			/// <summary>
			/// Reads contentFrame when the dispatcher runs it, so it uses whichever frame is stored
			/// at that moment.
			/// </summary>
			internal void ApplySource()
			{
				ContentFrame frame = Owner.contentFrame;
				frame.Source = Target;
			}
		}

		private sealed partial class ServiceCallContext<TService> where TService : BaseClientService, new()
		{
			public Action<TService> Callback;

			public ContentPage Owner;
		}
	}
}
