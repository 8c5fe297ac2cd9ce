/*
 * A Freezable holding one Data dependency property, so it can sit in WPF resources and inherit a
 * data context, letting elements outside the visual tree bind through it.
 */
using System.Windows;

namespace Calbedex.Plugins.Navisworks.Components
{
    /// <summary>
    /// Making binding possible by proxy
    /// </summary>
    public class BindingProxy : Freezable
    {
        protected override Freezable CreateInstanceCore() => new BindingProxy();
        public static readonly DependencyProperty DataProperty =
            DependencyProperty.Register("Data", typeof(object), typeof(BindingProxy), new UIPropertyMetadata(null));
        public object Data
        {
            get => GetValue(DataProperty);
            set => SetValue(DataProperty, value);
        }
    }
}
