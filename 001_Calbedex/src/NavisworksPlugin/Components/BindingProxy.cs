using System.Windows;
using PluginCore.Localizer;

namespace NavisworksPlugin.Components
{
    /// <summary>
    /// Freezable lets this proxy inherit a DataContext where the visual tree does not reach, so
    /// bindings can point at Data.
    /// </summary>
    public class BindingProxy : Freezable
    {
        /// <summary>
        /// Name of the dependency property.
        /// </summary>
        public static readonly DependencyProperty DataProperty = DependencyProperty.Register(
            Strings.BindingProxyPropertyName,
            typeof(object),
            typeof(BindingProxy),
            new UIPropertyMetadata(null));

        /// <summary>
        /// Used as fallback.
        /// </summary>
        /// <returns>The cloned <see cref="Freezable"/>.</returns>
        protected override Freezable CreateInstanceCore()
        {
            // Freezable needs this to clone the object; a copy starts with Data unset.
            return new BindingProxy();
        }

        /// <summary>
        /// Gets/sets the data-value.
        /// </summary>
        public object Data
        {
            get => GetValue(DataProperty);
            set => SetValue(DataProperty, value);
        }
    }
}
