/*
 * Hosts a grid of option controls supplied by callers. AddOptionControl appends to the grid, and
 * ClearOptionControls disposes any disposable children before emptying it. Dispose runs the
 * standard dispose pattern, so a disposed panel clears its options once.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace App.Converters
{
    public partial class ViewOptimisationPanel : UserControl, IDisposable
    {
        private bool _disposed;

        public ViewOptimisationPanel()
        {
            InitializeComponent();
        }

        public void AddOptionControl(UIElement control)
        {
            OptimisationOptionsGrid.Children.Add(control);
        }


        public void ClearOptionControls()
        {
            // Children are disposed before Clear so that each disposable child is released while
            // it is still reachable.
            foreach (var child in OptimisationOptionsGrid.Children)
            {
                if (child is IDisposable disposable)
                    disposable.Dispose();
            }
            OptimisationOptionsGrid.Children.Clear();
        }

        protected virtual void Dispose(bool disposing)
        {
            if (!_disposed)
            {
                if (disposing)
                    ClearOptionControls();
                // The flag is set even when disposing is false, so later calls do nothing.
                _disposed = true;
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
