/*
 * Turns a path string into a BitmapImage and returns null for null or empty input.
 */
using System;
using System.IO;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media.Imaging;

namespace Belranor.AirSuite.App.Converters
{
    public class TextToImageConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var path = value?.ToString();
                
            if (string.IsNullOrEmpty(path)) return null;
            var img = new BitmapImage();
            img.BeginInit();

            // A path to an existing file is loaded as an absolute URI with OnLoad caching, so the
            // bitmap is read fully at EndInit. Any other text is treated as a relative URI.
            if (File.Exists(path))
            {
                img.UriSource = new Uri(path, UriKind.Absolute);
                img.CacheOption = BitmapCacheOption.OnLoad;
            }
            else
            {
                img.UriSource = new Uri(path, UriKind.Relative);
            }
            img.EndInit();

            return img;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotImplementedException();
    }
}
