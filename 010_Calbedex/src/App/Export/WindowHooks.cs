using System;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Interop;

namespace App.Export
{
    /// <summary>
    /// The window style of NotificationWindow and its 008 copy (AttachWindow): owned by the host's main window,
    /// and placed against the owner's bounds once the native handle exists.
    /// </summary>
    internal static class WindowHooks
    {
        /// <summary>
        /// Owns the window by the host's main window, as the exporter owns its dialogs; shown with Show, it stays
        /// above the host without being modal.
        /// </summary>
        public static void EnsureNonModalToolWindow(Window window)
        {
            var helper = new WindowInteropHelper(window);
            if (helper.Owner == IntPtr.Zero)
                helper.Owner = Autodesk.Navisworks.Api.Application.Gui.MainWindow.Handle;
        }

        /// <summary>
        /// Centres the window over its owner's bounds (AttachWindow's RecalcWindowPosition); a window without an
        /// owner keeps its place.
        /// </summary>
        public static void ApplyCalbedexProgressWindowStyle(Window window)
        {
            IntPtr owner = new WindowInteropHelper(window).Owner;
            PresentationSource source = PresentationSource.FromVisual(window);
            if (owner == IntPtr.Zero || source?.CompositionTarget == null || !GetWindowRect(owner, out NativeRect bounds))
                return;

            Point topLeft = source.CompositionTarget.TransformFromDevice.Transform(new Point(bounds.Left, bounds.Top));
            Point bottomRight = source.CompositionTarget.TransformFromDevice.Transform(new Point(bounds.Right, bounds.Bottom));
            window.Left = topLeft.X + (bottomRight.X - topLeft.X - window.ActualWidth) / 2;
            window.Top = topLeft.Y + (bottomRight.Y - topLeft.Y - window.ActualHeight) / 2;
        }

        [StructLayout(LayoutKind.Sequential)]
        private struct NativeRect
        {
            public int Left, Top, Right, Bottom;
        }

        [DllImport("user32.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        private static extern bool GetWindowRect(IntPtr window, out NativeRect rect);
    }
}
