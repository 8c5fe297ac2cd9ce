namespace App
{
    using System;
    using System.Globalization;
    using System.Windows;
    using System.Windows.Data;

    /// <summary>
    /// Converter from bool to visibility
    /// </summary>
    internal sealed class BoolToVisibilityConverter : IValueConverter
    {
        /// <summary>
        /// The negate
        /// </summary>
        private bool negate;

        /// <summary>
        /// Gets or sets a value indicating whether the Boolean is inverted before conversion
        /// </summary>
        /// <value><c>true</c> if negate; otherwise, <c>false</c>.</value>
        public bool Invert
        {
            get { return negate; }
            set
            {
                if (negate == value)
                {
                    return;
                }

                negate = value;
            }
        }

        /// <summary>
        /// Convert a Boolean to Visibility
        /// </summary>
        /// <param name="value">The Boolean</param>
        /// <param name="targetType">The target type</param>
        /// <param name="parameter">Unused</param>
        /// <param name="culture">Unused</param>
        /// <returns>The visibility</returns>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The value must be a boxed bool, because a null or non-bool value throws
            // InvalidCastException in the cast. Invert flips the value before it is mapped.
            if (Invert)
            {
                value = !((bool)value);
            }

            if ((bool)value)
            {
                return Visibility.Visible;
            }
            else
            {
                // Collapsed rather than Hidden, so a false flag also gives up the element's space
                // in the layout.
                return Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Converting a Visibility back to Boolean is not supported
        /// </summary>
        /// <param name="value">The visibility</param>
        /// <param name="targetType">The target type</param>
        /// <param name="parameter">Unused</param>
        /// <param name="culture">Unused</param>
        /// <returns>Never returns</returns>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The converter suits one-way bindings only; any binding that writes back through it
            // throws here.
            throw new NotSupportedException();
        } // ConvertBack
    } // BoolToVisibilityConverter
}
