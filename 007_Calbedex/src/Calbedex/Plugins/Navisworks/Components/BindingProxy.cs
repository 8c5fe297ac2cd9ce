/*
 * Holds one object in a dependency property on a Freezable, so the proxy can sit in resources,
 * take a binding and pass the bound value to elements outside that DataContext.
 */
using System.Windows;

namespace Calbedex.Plugins.Navisworks.Components
{
    public class BindingProxy : Freezable
    {
        //Define our DependencyProperty
        public static readonly DependencyProperty DataProperty =
                DependencyProperty.Register("Data", typeof(object), typeof(BindingProxy),
                new UIPropertyMetadata(null));

        // Define a simple CLR wrapper: Note, no additional logic added here!
        public object Data
        {
            get
            {
                return GetValue(DataProperty);
            }
            set
            {
                SetValue(DataProperty, value);
            }
        }

        /// <summary>
        /// Freezable calls this when cloning, so the copy is again a BindingProxy.
        /// </summary>
        protected override Freezable CreateInstanceCore()
        {
            return new BindingProxy();
        }
    }
}
