/*
 * A fixed-size borderless WPF window shows attach progress text, is shown or hidden by a
 * permission result, and can close itself. Every public update is guarded by
 * CanUpdateStatusOrClose and is marshaled onto the window's dispatcher when called from another
 * thread. The constructor makes the given host window handle the owner before the window loads, so
 * the window centers on that owner; without a handle it centers on screen. OnClosed sets a flag
 * that turns later updates and close calls into no-ops, and Dispose closes the window at most
 * once.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using System.Windows.Resources;
using System.Windows.Threading;

namespace NavisSub.GUI
{
    /// <summary>
    /// Interaction logic for Attach.xaml
    /// </summary>
    public sealed partial class AttachWindow : Window, IAttachWindow, IDisposable
    {
        #region Fields

        private bool _isDisposed;
        private bool _isWindowClosed;
        private bool _isOwnerWindowSet;

        #endregion

        #region Constructors

        /// <summary>
        /// Simple constructor
        /// </summary>
        /// <param name="revitMainWindowHandle">The host main window hwnd</param>
        public AttachWindow(IntPtr revitMainWindowHandle)
		{
            // Equal minimum, maximum and actual sizes combined with NoResize lock the window at
            // 500 by 200.
            Width = 500d;
            MinWidth = 500d;
            MaxWidth = 500d;
            Height = 200d;
            MinHeight = 200d;
            MaxHeight = 200d;
            WindowStyle = WindowStyle.None;
            ResizeMode = ResizeMode.NoResize;
            Topmost = false;
            ShowInTaskbar = true;

			// The owner is set before InitializeComponent and before the window is shown. The call
			// runs synchronously, so _isOwnerWindowSet is already known when the next line picks
			// the startup location.
			if (IntPtr.Zero != revitMainWindowHandle)
			{
                this.ResolveRevitMainWindowHandle(revitMainWindowHandle);
            }

            WindowStartupLocation = _isOwnerWindowSet ? WindowStartupLocation.CenterOwner : WindowStartupLocation.CenterScreen;
            this.InitializeComponent();
            Logo.Source = ImageResourceLoader.Load("/Navis Sub;component/Res/Elrivio_Logo.png");
        }

		#endregion

		#region Public methods
		protected override void OnSourceInitialized(EventArgs e)
        {
            base.OnSourceInitialized(e);
            this.RecalcWindowPosition();
        }

        public void UpdateProgress(AttachProgress progress)
        {
            UpdateStatusText(progress.GetStatusText());
        }

        public void UpdateStatusText(string message)
        {
            if (!CanUpdateStatusOrClose())
                return;

            // Any exception while updating is swallowed, so a failing update never reaches the
            // caller.
            try
            {
                // A call from another thread is queued at Background priority and returns before
                // the text changes. The queued path appends "..." and the direct path does not, so
                // "Loading" shows as "Loading..." only when set from another thread.
                if (!Dispatcher.CheckAccess())
                {
                    Dispatcher.BeginInvoke(DispatcherPriority.Background, new Action(() =>
                    {
                        StatusText.Text = message + "...";
                    }));
                }
                else
                {
                    StatusText.Text = message;
                }
            }
            catch
            {
            }
        }

        public void CloseWindow()
        {
            if (!CanUpdateStatusOrClose())
                return;

            try
            {
                // A close requested off the UI thread is queued and happens later. As with status
                // updates, any error is swallowed.
                if (!Dispatcher.CheckAccess())
                {
                    Dispatcher.BeginInvoke(DispatcherPriority.Background, new Action(() =>
                    {
                        Close();
                    }));
                }
                else
                {
                    Close();
                }
            }
            catch
            {
            }
        }

        protected override void OnClosed(EventArgs e)
        {
            // Once this flag is set, CanUpdateStatusOrClose returns false, so any update or close
            // request after closing does nothing.
            _isWindowClosed = true;
            base.OnClosed(e);
        }

        public void UpdateAttachCommandStateAfterCheckingPermissions(bool isAllowed)
        {
            if (!CanUpdateStatusOrClose())
                return;

            // This follows the same guard-and-marshal pattern but has no try/catch, so exceptions
            // on the direct path reach the caller.
            if (!Dispatcher.CheckAccess())
            {
                Dispatcher.BeginInvoke(DispatcherPriority.Background, new Action(() =>
                {
                    SetWindowVisibility(isAllowed);
                }));
            }
            else
            {
                SetWindowVisibility(isAllowed);
            }
        }
        
        private void SetWindowVisibility(bool isAllowed)
        {
            // Returns early when the window is already in the requested state: visible and
            // allowed, or not visible and not allowed.
            if (((Visibility == Visibility.Visible) && isAllowed) || ((Visibility != Visibility.Visible) && !isAllowed))
                return;

            Visibility = isAllowed ? Visibility.Visible : Visibility.Collapsed;
        }

        /// <summary>
        /// True only while the window has not closed and its dispatcher exists and has not begun
        /// shutting down.
        /// </summary>
        public bool CanUpdateStatusOrClose()
        {
            if (_isWindowClosed)
                return false;

            if (Dispatcher == null)
                return false;

            if (Dispatcher.HasShutdownStarted || Dispatcher.HasShutdownFinished)
                return false;     

            return true;
        }

        #endregion

        #region Private methods
        private void InitializeRevitMainWindowOwnerHandle(IntPtr revitMainWindowHandle)
        {
            try
            {
                // The owner is assigned only before the window loads. After loading the call is
                // skipped and _isOwnerWindowSet stays false.
                if (!this.IsLoaded)
                {
                    var interopHelper = new WindowInteropHelper(this);
                    interopHelper.Owner = revitMainWindowHandle;
                    _isOwnerWindowSet = true;
                }
            }
            catch (Exception)
            {
            }
        }

        public void ResolveRevitMainWindowHandle(IntPtr revitMainWindowHandle)
        {
            if (revitMainWindowHandle == IntPtr.Zero)
                return;

            // On the UI thread the owner is set directly. From another thread it is set
            // synchronously through Invoke, but only if the dispatcher is not shutting down;
            // otherwise nothing happens.
            if (Dispatcher?.CheckAccess() ?? false)
            {
                InitializeRevitMainWindowOwnerHandle(revitMainWindowHandle);
            }
            else if (Dispatcher != null &&
                !Dispatcher.HasShutdownStarted &&
                !Dispatcher.HasShutdownFinished)
            {
                Dispatcher.Invoke(() => InitializeRevitMainWindowOwnerHandle(revitMainWindowHandle));
            }
        }

        #endregion

        #region Dispose

        protected void Dispose(bool disposing)
        {
            // Every Dispose call after the first does nothing.
            if (_isDisposed)
                return;

            if (disposing)
            {
                // Only the disposing path closes the window, and CloseWindow itself returns early
                // if the window has already closed.
                CloseWindow();
            }

            _isDisposed = true;
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion
    }
}
