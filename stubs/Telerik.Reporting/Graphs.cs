// Stand-in for the Telerik Reporting library (a report renderer not served here), holding only the chart
// types and members that the project's report designer code sets, written from those callers. Values are
// only stored; a Graph is rendered as the rows of its data source.
using System.Collections.ObjectModel;
using Telerik.Reporting.Drawing;

namespace Telerik.Reporting
{
    /// <summary>
    /// Each of these enums holds a single member, while the library's matching enums offer more;
    /// the library's DateTimeScaleUnits, for one, also has units such as Days and Minutes.
    /// </summary>
    public enum GraphAxisLabelPlacement { Outside }
    public enum GraphAxisTickMarkDisplayType { OutsideCross }
    public enum GraphItemPosition { TopCenter }
    public enum DateTimeScaleUnits { Hours }
    public enum AxisPositionMode { BetweenTicks }

    public class GraphGroup
    {
        public string Name { get; set; }
        public Collection<Grouping> Groupings { get; } = new Collection<Grouping>();
        public Collection<Sorting> Sortings { get; } = new Collection<Sorting>();
    }

    public class GraphTitle
    {
        public string Text { get; set; }
        public GraphItemPosition Position { get; set; }
        public Style Style { get; } = new Style();
    }

    public class GraphLegend
    {
        public Style Style { get; } = new Style();
    }

    public abstract class Scale
    {
    }

    public class DateTimeScale : Scale
    {
        public DateTimeScaleUnits MajorUnit { get; set; }
        public AxisPositionMode PositionMode { get; set; }
    }

    public class NumericalScale : Scale
    {
        public double? Minimum { get; set; }
    }

    public class GraphAxis
    {
        public string Name { get; set; }
        public string Title { get; set; }
        public string LabelFormat { get; set; }
        public GraphAxisLabelPlacement LabelPlacement { get; set; }
        public GraphAxisTickMarkDisplayType MajorTickMarkDisplayType { get; set; }
        public Scale Scale { get; set; }
        public Style Style { get; } = new Style();
        public Style MajorGridLineStyle { get; } = new Style();
        public Style MinorGridLineStyle { get; } = new Style();
    }

    public class CartesianCoordinateSystem
    {
        public string Name { get; set; }
        public GraphAxis XAxis { get; set; }
        public GraphAxis YAxis { get; set; }
        public Style Style { get; } = new Style();
        public ReportCollection<Binding> Bindings { get; } = new ReportCollection<Binding>();
    }

    public class LegendItem
    {
        public string Value { get; set; }
    }

    public class ToolTip
    {
        public string Title { get; set; }
        public string Text { get; set; }
    }

    public class BarSeries
    {
        public string Name { get; set; }
        public string X { get; set; }
        public string Y { get; set; }
        public string Y0 { get; set; }
        public GraphGroup CategoryGroup { get; set; }
        public GraphGroup SeriesGroup { get; set; }
        public CartesianCoordinateSystem CoordinateSystem { get; set; }
        public ColorPalette ColorPalette { get; set; }
        public Style DataPointLabelStyle { get; } = new Style();
        public Style DataPointLabelConnectorStyle { get; } = new Style();
        public LegendItem LegendItem { get; } = new LegendItem();
        public ToolTip ToolTip { get; } = new ToolTip();
    }

    public class Graph : DataItem
    {
        public Collection<GraphGroup> CategoryGroups { get; } = new Collection<GraphGroup>();
        public Collection<GraphGroup> SeriesGroups { get; } = new Collection<GraphGroup>();
        public Collection<CartesianCoordinateSystem> CoordinateSystems { get; } = new Collection<CartesianCoordinateSystem>();
        /// <summary>
        /// Series takes only BarSeries here, whereas the library's Graph also accepts series of
        /// other kinds, such as line series.
        /// </summary>
        public Collection<BarSeries> Series { get; } = new Collection<BarSeries>();
        public Collection<GraphTitle> Titles { get; } = new Collection<GraphTitle>();
        public GraphLegend Legend { get; } = new GraphLegend();
        public Style PlotAreaStyle { get; } = new Style();
    }
}
