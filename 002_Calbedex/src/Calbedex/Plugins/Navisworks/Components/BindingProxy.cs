/*
 * Wraps one object in the Data dependency property of a Freezable, so the value can take part in
 * WPF bindings and be declared as a resource.
 */
using System.Windows;

namespace Calbedex.Plugins.Navisworks.Components
{
    public class BindingProxy : Freezable
    {
        #region Overrides of Freezable

        /// <summary>
        /// Freezable requires this factory, and returning a new BindingProxy keeps copies of the
        /// same type.
        /// </summary>
        protected override Freezable CreateInstanceCore()
        {
            return new BindingProxy();
        }

        #endregion

        #region Public Properties

        public object Data
        {
            get => GetValue(DataProperty);
            set => SetValue(DataProperty, value);
        }
        public static readonly DependencyProperty DataProperty =
            DependencyProperty.Register(ResourceStrings.GetString(190576661), typeof(object), typeof(BindingProxy), new UIPropertyMetadata(null));
        #endregion
    }
}
