/*
 * Multi-binding converter that loads an SVG from the Resources folder and fills its first shape
 * with a brush supplied by the binding. values[0] is the file name including its extension, and
 * values[1] must be a SolidColorBrush. A missing resource, a wrong value type or a different
 * drawing layout returns null.
 */
using System;
using System.Globalization;
using System.IO;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media;
using SharpVectors.Converters;
using SharpVectors.Renderers.Wpf;

namespace Belranor.AirSuite.App.Converters
{
    public class SvgIconConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // The extension comes from the bound value, so "icon.svg" becomes
            // "../Resources/icon.svg".
            var location = $"../Resources/{values[0]}";
            var settings = new WpfDrawingSettings
            {
                IncludeRuntime = false,
                TextAsGeometry = true
            };

            try
            {
                var reader = new FileSvgReader(settings);
                DrawingGroup drawings;
                
                using (var stream = Application.GetResourceStream(new Uri(location, UriKind.Relative)).Stream)
                {
                    drawings = reader.Read(stream);
                }

                ((GeometryDrawing)((DrawingGroup)drawings.Children[0]).Children[0]).Brush = (SolidColorBrush) values[1];
                var image = new DrawingImage(drawings);
                return image;
            }
            catch (Exception)
            {
                return null;
            }
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture) => throw new System.NotImplementedException();
    }
}
