/*
 * A one-way WPF converter that maps a bool to Visible or Collapsed, with the mapping flipped when
 * Invert is set; ConvertBack throws NotSupportedException.
 */
namespace a
{
    using System;
    using System.Globalization;
    using System.Windows;
    using System.Windows.Data;

    internal sealed class BoolToVisibilityConverter : IValueConverter
    {
        private bool invert;

        public bool Invert
        {
            get
            {
                return this.invert;
            }
            set
            {
                if (this.invert == value)
                {
                    return;
                }

                this.invert = value;
            }
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Negating before the test flips the mapping: with Invert set, true becomes Collapsed
            // and false becomes Visible.
            if (this.Invert)
            {
                value = !(bool) value;
            }

            // The unboxing cast needs a bool; any other type throws InvalidCastException, and null
            // throws NullReferenceException.
            if ((bool) value)
            {
                return Visibility.Visible;
            }

            return Visibility.Collapsed;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
