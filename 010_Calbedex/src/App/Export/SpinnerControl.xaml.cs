using System.CodeDom.Compiler;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace App.Export
{
    /// <summary>
    /// Interaction logic for SpinnerControl.xaml
    /// </summary>
    public partial class OverlayHost : UserControl, System.IDisposable
    {
        private bool _disposed;

        public OverlayHost()
        {
            // Must run before Container is used, since that element comes from the loaded markup.
            ComponentLoader.LoadComponent(this, StringResolver.ResolveString(194151645));
        }

        /// <summary>
        /// Adds a child element to the host
        /// </summary>
        /// <param name="child">The child element to add</param>
        public void AddElement(UIElement child)
        {
            Container.Children.Add(child);
        }

        /// <summary>
        /// Disposes and removes all child elements
        /// </summary>
        public void ClearElements()
        {
            // Elements are disposed before the collection is cleared, so each one is still
            // attached while it cleans up.
            foreach (object child in Container.Children)
            {
                if (child is System.IDisposable disposable)
                    disposable.Dispose();
            }
            Container.Children.Clear();
        }

        /// <summary>
        /// Dispose pattern to clean up the hosted elements
        /// </summary>
        protected virtual void ReleaseResources(bool disposing)
        {
            // Guards against clearing twice; repeated Dispose calls do nothing.
            if (_disposed) return;

            if (disposing)
            {
                ClearElements();
            }

            _disposed = true;
        }

        public void Dispose()
        {
            ReleaseResources(true);
            System.GC.SuppressFinalize(this);
        }
    }

}
