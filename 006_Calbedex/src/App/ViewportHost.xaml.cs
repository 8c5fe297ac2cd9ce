namespace App
{
    using System;
    using System.Windows;
    using System.Windows.Controls;

    /// <summary>
    /// Control hosting interchangeable content elements
    /// </summary>
    public partial class ViewportHost : UserControl, IDisposable
    {
        /// <summary>
        /// True if Dispose has been called
        /// </summary>
        private bool disposed;

        /// <summary>
        /// Initializes a new instance of the <see cref="ViewportHost"/> class.
        /// </summary>
        public ViewportHost()
        {
          this.InitializeComponent();
        }

        /// <summary>
        /// Adds the element to ContentGrid
        /// </summary>
        /// <param name="element">The element</param>
        public void AddElement(UIElement element)
        {
          this.ContentGrid.Children.Add(element);
        }

        /// <summary>
        /// Remove all elements from ContentGrid
        /// </summary>
        public void ClearChildren()
        {
          // Only children that implement IDisposable are disposed; the others are just removed.
          // The collection is cleared after the loop, so it is not modified while being
          // enumerated.
          foreach (object child in this.ContentGrid.Children)
          {
              var item = child as IDisposable;
              if (item == null)
              {
                  continue;
              }

              item.Dispose();
          }

          this.ContentGrid.Children.Clear();
        }

        /// <summary>
        /// Stop holding onto all resources
        /// </summary>
        /// <param name="disposing">True if should dispose</param>
        protected virtual void ReleaseResources(bool disposing)
        {
            // The disposed flag makes repeated calls do nothing. Children are cleared only on the
            // first call, and only when disposing is true.
            if (!this.disposed)
            {
                if (disposing)
                {
                    this.ClearChildren();
                }

                this.disposed = true;
            }
        }

        #region IDisposable Members

        /// <summary>
        /// Public disposal function, triggers ReleaseResources(true)
        /// </summary>
        public void Dispose()
        {
            // This runs ReleaseResources with disposing true, so it clears and disposes the hosted
            // children.
            this.ReleaseResources(true);
            GC.SuppressFinalize(this);
        }

        #endregion
    }
}
