using System;
using System.Collections.Concurrent;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Interop;

namespace App.Export
{
    public sealed partial class NotificationWindow : Window, IImportSession, IDisposable
    {
        /// <summary>
        /// Set once the window closes and never reset, so every later message, finish or visibility
        /// request becomes a no-op.
        /// </summary>
        private bool _isClosed;
        /// <summary>
        /// Net count of hide requests: each hide adds one and each show subtracts one. It never
        /// goes below zero, so surplus shows are ignored.
        /// </summary>
        private int _hideRequestStack;

        public NotificationWindow()
        {
            // Min and max are pinned to the same values, so the window stays 580 by 280 whatever
            // its content.
            Width = 580;
            MinWidth = 580;
            MaxWidth = 580;
            Height = 280;
            MinHeight = 280;
            MaxHeight = 280;

            WindowStyle = WindowStyle.None;
            ResizeMode = ResizeMode.NoResize;
            Topmost = false;
            // WPF only accepts AllowsTransparency together with WindowStyle.None, so these two
            // settings depend on each other.
            AllowsTransparency = true;
            Background = System.Windows.Media.Brushes.Transparent;
            ShowActivated = false;
            ShowInTaskbar = true;
            WindowStartupLocation = WindowStartupLocation.CenterScreen;

            ComponentLoader.LoadComponent(this, StringResolver.ResolveString(194152787));

            // Load static icon
            Icon.Source = ImageResources.LoadImage(StringResolver.ResolveString(194154495));
        }

        protected override void OnSourceInitialized(EventArgs e)
        {
            base.OnSourceInitialized(e);

            // Runs here because the native window handle first exists at this point.
            WindowHooks.EnsureNonModalToolWindow(this);
        }

        protected override void OnContentRendered(EventArgs e)
        {
            base.OnContentRendered(e);

            // Applied again after the first render; SetVisibility reapplies it each time the
            // window is shown after being hidden.
            WindowHooks.ApplyCalbedexProgressWindowStyle(this);
        }

        public void ReportProgress(Messages.LocalizedMessage message)
        {
            SetMessage(message.Localize());
        }

        public void SetStatusText(string message)
        {
            SetMessage(message);
        }

        private void SetMessage(string message)
        {
            // Once closed, messages are dropped instead of being queued to a window that will not
            // show them.
            if (!CanShow()) return;

            try
            {
                if (!Dispatcher.CheckAccess())
                {
                    // Only text sent from another thread gets the resolved suffix; text set on the
                    // UI thread is used unchanged.
                    Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Background, new System.Action(() => MessageText.Text = message + StringResolver.ResolveString(194152793)));
                    return;
                }

                MessageText.Text = message;
            }
            catch
            {
            }
        }

        public void Complete()
        {
            if (!CanShow()) return;

            try
            {
                if (!Dispatcher.CheckAccess())
                {
                    // Re-posts the whole method, so the closed check runs again on the UI thread
                    // before Close.
                    Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Background, new System.Action(Complete));
                    return;
                }

                Close();
            }
            catch
            {
            }
        }

        protected override void OnClosed(EventArgs e)
        {
            _isClosed = true;
            base.OnClosed(e);
        }

        /// <summary>
        /// Called from any thread (e.g. background file-copy task) to show or hide the
        /// window while a long-running background task is in progress.  The window stays
        /// hidden while any hide request is outstanding and is shown again once every
        /// hide request has been matched by a show request.
        /// </summary>
        public void SetCancelable(bool visible)
        {
            SetVisible(visible, false);
        }

        /// <summary>
        /// Overload with <paramref name="force"/> used by the foreground Exit paths.
        /// When <paramref name="force"/> is true the requested visibility is applied
        /// immediately, regardless of the outstanding hide requests.
        /// </summary>
        public void SetVisible(bool visible, bool force)
        {
            if (!CanShow()) return;

            if (!Dispatcher.CheckAccess())
            {
                Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Background,
                    new System.Action(() => ApplyVisibilityRequest(visible, force)));
                return;
            }

            ApplyVisibilityRequest(visible, force);
        }

        private void ApplyVisibilityRequest(bool visible, bool force)
        {
            if (visible)
            {
                // A show only matches an outstanding hide, so the count never drops below zero.
                if (_hideRequestStack > 0)
                {
                    _hideRequestStack--;
                }
            }
            else
            {
                _hideRequestStack++;
            }

            // Forced requests still change the count, so a forced hide followed by one plain show
            // brings the count back to zero and shows the window.
            bool shouldShow = force ? visible : _hideRequestStack <= 0;
            SetVisibility(shouldShow);
        }

        private void SetVisibility(bool show)
        {
            // Skips the call when the state already matches, so the style is not reapplied on a
            // window that is already visible.
            if ((Visibility == Visibility.Visible && show) || (Visibility != Visibility.Visible && !show))
            {
                return;
            }

            // Collapsed keeps the window open, so CanShow stays true and later requests still
            // apply.
            Visibility = show ? Visibility.Visible : Visibility.Collapsed;
            if (show)
            {
                WindowHooks.ApplyCalbedexProgressWindowStyle(this);
            }
        }

        /// <summary>
        /// Returns true when the window is still open and its dispatcher
        /// can still accept work. Using this guard avoids a TaskCanceledException
        /// when a background thread tries to dispatch to an already-dead dispatcher.
        /// </summary>
        public bool CanShow()
        {
            if (_isClosed) return false;
            if (Dispatcher == null) return false;
            if (Dispatcher.HasShutdownStarted || Dispatcher.HasShutdownFinished) return false;
            return true;
        }

        private bool _disposed;

        /// <summary>
        /// Only the disposing path closes the window; there is no finalizer work, and a second call
        /// does nothing.
        /// </summary>
        protected void ReleaseResources(bool disposing)
        {
            if (_disposed)
                return;

            if (disposing)
            {
                Complete();
            }

            _disposed = true;
        }

        public void Dispose()
        {
            ReleaseResources(true);
            GC.SuppressFinalize(this);
        }
    }
}
