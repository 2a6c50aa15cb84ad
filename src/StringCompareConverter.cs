/*
 * For option-style bindings: returns true when the value equals the parameter, or when both are
 * null.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace OnlineImageSearch
{
    public class StringCompareConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return (value == null && parameter == null) || (value?.Equals(parameter) ?? false);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Unchecking returns DoNothing, so the source keeps the value set by the option that
            // was checked.
            if (!((bool)value))
            {
                return Binding.DoNothing;
            }
            return parameter;
        }
    }
}
