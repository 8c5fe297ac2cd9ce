using System.Windows;
using System.Windows.Data;

namespace App.Export
{
    internal sealed class BoolToVisibilityConverter : IValueConverter
    {
        /// <summary>
        /// If true, this converter will check for the opposite value, and use that. i.e. true becomes false and false becomes true
        /// </summary>
        public bool Inverted { get; set; }

        public object Convert(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The value is cast straight to bool, so a null or non-bool binding value throws
            // instead of falling back to a default.
            if (Inverted)
                value = !(bool)value;

            // False gives Collapsed rather than Hidden, so the element takes up no layout space.
            return (bool)value ? Visibility.Visible : Visibility.Collapsed;
        }

        public object ConvertBack(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // One-way only; a two-way binding that writes back through this converter throws.
            throw new System.NotSupportedException();
        }
    }
}
