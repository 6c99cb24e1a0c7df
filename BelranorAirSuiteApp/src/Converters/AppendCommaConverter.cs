using System;
using System.Globalization;
using System.Windows.Data;

namespace Belranor.AirSuite.App.Converters
{
    /// <summary>
    /// Shows a text followed by a comma ("Springfield,"); empty text stays empty.
    /// </summary>
    public class AppendCommaConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var text = value?.ToString();
            return string.IsNullOrEmpty(text) ? string.Empty : text + ",";
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotImplementedException();
    }
}
