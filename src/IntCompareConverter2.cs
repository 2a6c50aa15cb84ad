/*
 * Converts between a bound integer and a bool that is true for the one option given as the
 * converter parameter.
 */
using System;
using System.Windows.Data;

namespace OnlineImageSearch
{
    public class IntCompareConverter2 : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Both sides go through Convert.ChangeType, so "3" and 3 compare equal, and a null
            // value gives false.
            return value != null && (int)System.Convert.ChangeType(value, typeof(int)) == (int)System.Convert.ChangeType(parameter, typeof(int));
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // False returns Binding.DoNothing, so clearing the check leaves the source unchanged.
            return (bool)value ? parameter : Binding.DoNothing;
        }
    }
}
