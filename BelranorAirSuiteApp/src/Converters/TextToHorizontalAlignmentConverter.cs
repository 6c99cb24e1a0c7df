/*
 * Maps an integer code to a WPF alignment: Convert yields a HorizontalAlignment, and ConvertBack
 * yields a TextAlignment. The value must be a boxed int, or the cast throws.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace Belranor.AirSuite.App.Converters
{
    public class TextToHorizontalAlignmentConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // 0 gives Left, 1 gives Right, 2 gives Center, and any other number gives Stretch.
            switch ((int)value)
            {
                case 0:
                    return HorizontalAlignment.Left;
                case 1:
                    return HorizontalAlignment.Right;
                case 2:
                    return HorizontalAlignment.Center;
                default:
                    return HorizontalAlignment.Stretch;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Here 0 gives Left, 1 gives Center, 2 gives Right, and any other number gives
            // Justify.
            switch ((int)value)
            {
                case 0:
                    return TextAlignment.Left;
                case 1:
                    return TextAlignment.Center;
                case 2:
                    return TextAlignment.Right;
                default:
                    return TextAlignment.Justify;
            }
        }
    }
}
