// Stand-in for the Telerik Reporting library (a report renderer not served here), holding only the drawing
// types and members that the project's report designer code sets, written from those callers. Values are
// only stored.
using System;
using System.Collections.ObjectModel;
using System.Drawing;

namespace Telerik.Reporting.Drawing
{
    public struct Unit
    {
        /// <summary>
        /// Here Type is a plain string, but Telerik's Unit takes a UnitType enum.
        /// </summary>
        public Unit(double value, string type)
        {
            Value = value;
            Type = type;
        }

        public double Value { get; }
        public string Type { get; }

        public static Unit Inch(double value) => new Unit(value, "in");
        public static Unit Point(double value) => new Unit(value, "pt");
        public static Unit Pixel(double value) => new Unit(value, "px");
    }

    public struct SizeU
    {
        public SizeU(Unit width, Unit height)
        {
            Width = width;
            Height = height;
        }

        public Unit Width { get; }
        public Unit Height { get; }
    }

    public struct PointU
    {
        public PointU(Unit x, Unit y)
        {
            X = x;
            Y = y;
        }

        public Unit X { get; }
        public Unit Y { get; }
    }

    public class MarginsU
    {
        public MarginsU(Unit left, Unit right, Unit top, Unit bottom)
        {
            Left = left;
            Right = right;
            Top = top;
            Bottom = bottom;
        }

        public Unit Left { get; }
        public Unit Right { get; }
        public Unit Top { get; }
        public Unit Bottom { get; }
    }

    public enum BorderType { Solid, Double, Dotted, Dashed }
    /// <summary>
    /// Only Center and Right are defined here; Telerik's HorizontalAlign also has Left and Justify.
    /// </summary>
    public enum HorizontalAlign { Center, Right }
    /// <summary>
    /// Only Middle is defined here; Telerik's VerticalAlign also has Top and Bottom.
    /// </summary>
    public enum VerticalAlign { Middle }
    public enum LineStyle { Dotted }
    public enum ImageSizeMode { ScaleProportional }

    public class Style
    {
        public Color BackgroundColor { get; set; }
        public Color Color { get; set; }
        public Color LineColor { get; set; }
        public Unit LineWidth { get; set; }
        public LineStyle LineStyle { get; set; }
        public bool Visible { get; set; } = true;
        public HorizontalAlign TextAlign { get; set; }
        public VerticalAlign VerticalAlign { get; set; }
        public BorderStyle BorderStyle { get; } = new BorderStyle();
        public Font Font { get; } = new Font();
        public Padding Padding { get; } = new Padding();
    }

    public class BorderStyle
    {
        public BorderType Top { get; set; }
        public BorderType Bottom { get; set; }
        public BorderType Left { get; set; }
        public BorderType Right { get; set; }
    }

    public class Font
    {
        public string Name { get; set; }
        public Unit Size { get; set; }
        public bool Bold { get; set; }
        public bool Italic { get; set; }
    }

    public class Padding
    {
        public Unit Left { get; set; }
        public Unit Right { get; set; }
    }

    public interface ISelector
    {
    }

    public class TypeSelector : ISelector
    {
        public TypeSelector(Type type)
        {
            Type = type;
        }

        public Type Type { get; }
    }

    public class StyleRule
    {
        public ReportCollection<ISelector> Selectors { get; } = new ReportCollection<ISelector>();
        public Style Style { get; } = new Style();
    }

    public class ColorPalette
    {
        public Collection<Color> Colors { get; } = new Collection<Color>();
    }
}
