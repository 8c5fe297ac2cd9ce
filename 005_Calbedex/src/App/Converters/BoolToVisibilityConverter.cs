/*
 * Turns a bound boolean into a WPF Visibility, with true giving Visible and false giving
 * Collapsed, while setting Inverted flips the input before that mapping.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace App.Converters
{
    internal sealed partial class BoolToVisibilityConverter : IValueConverter
    {
        private bool inverted;
        public bool Inverted
        {
            get
            {
                return this.inverted;
            }
            set
            {
                if (this.inverted != value)
                {
                    this.inverted = value;
                }
            }
        }

        /// <summary>
        /// The value is unboxed to bool, so a null or non-boolean input throws; with Inverted set,
        /// true yields Collapsed and false yields Visible.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (this.Inverted)
            {
                value = !((bool)value);
            }

            if ((bool)value)
            {
                return Visibility.Visible;
            }
            else
            {
                return Visibility.Collapsed;
            }
        }
    }
}
