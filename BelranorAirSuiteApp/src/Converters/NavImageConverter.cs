/*
 * Multi-binding converter that loads a named SVG from the Resources folder and tints it according
 * to a flag. values[0] is the file name without its extension, and values[1] is a bool that
 * chooses between two fixed fill colours. Any failure returns null instead of throwing to the
 * binding.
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
    public class NavImageConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // For example, "home" becomes "../Resources/home.svg", which is read as an application
            // resource.
            var location = $"../Resources/{values[0]}.svg";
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

                ((GeometryDrawing)((DrawingGroup)drawings.Children[0]).Children[0]).Brush = (bool)values[1] ? (SolidColorBrush)new BrushConverter().ConvertFrom("#74956c") : (SolidColorBrush)new BrushConverter().ConvertFrom("#898989");
                // The tint above assumes the first child is a group whose first child is a
                // GeometryDrawing; any other layout throws a cast error, which is caught below.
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
