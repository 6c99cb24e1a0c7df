// Stand-in for the package SharpVectors (not served here), holding only what the App uses.
using System.IO;
using System.Windows.Media;
using SharpVectors.Renderers.Wpf;

namespace SharpVectors.Converters
{
    /// <summary>
    /// Reads no SVG: every stream gives a blank drawing, a group holding a group holding one
    /// empty geometry drawing, the layout the App's icon converters colour.
    /// </summary>
    public class FileSvgReader
    {
        public FileSvgReader(WpfDrawingSettings settings)
        {
        }

        public DrawingGroup Read(Stream stream)
        {
            var inner = new DrawingGroup();
            inner.Children.Add(new GeometryDrawing(null, null, Geometry.Empty));
            var drawings = new DrawingGroup();
            drawings.Children.Add(inner);
            return drawings;
        }
    }
}
