// Stand-in for the Telerik Reporting library (a report renderer not served here), holding only the report
// items and members that the project's report designer code uses, written from those callers. Items form a
// tree through Items; values are only stored, and ReportProcessor walks the tree.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Telerik.Reporting.Drawing;

namespace Telerik.Reporting
{
    public class ReportCollection<T> : Collection<T>
    {
        public void AddRange(IEnumerable<T> items)
        {
            foreach (var item in items)
                Add(item);
        }
    }

    public class Binding
    {
        public Binding(string propertyPath, string expression)
        {
            PropertyPath = propertyPath;
            Expression = expression;
        }

        public string PropertyPath { get; }
        public string Expression { get; }
    }

    /// <summary>
    /// Only Asc exists here; the library's SortDirection also has Desc.
    /// </summary>
    public enum SortDirection { Asc }

    public class Grouping
    {
        public Grouping(string expression)
        {
            Expression = expression;
        }

        public string Expression { get; }
    }

    public class Sorting
    {
        public Sorting(string expression, SortDirection direction)
        {
            Expression = expression;
            Direction = direction;
        }

        public string Expression { get; }
        public SortDirection Direction { get; }
    }

    public abstract class ReportItemBase
    {
        public string Name { get; set; }
        public string StyleName { get; set; }
        public Style Style { get; } = new Style();
        /// <summary>
        /// Adding to Items here only stores the item. In the library, Items is an item collection
        /// that also makes the owning item the added item's Parent.
        /// </summary>
        public ReportCollection<ReportItemBase> Items { get; } = new ReportCollection<ReportItemBase>();
        public ReportCollection<Binding> Bindings { get; } = new ReportCollection<Binding>();
    }

    public abstract class ReportItem : ReportItemBase
    {
        public PointU Location { get; set; }
        public SizeU Size { get; set; }
    }

    public abstract class ReportSectionBase : ReportItemBase
    {
        public Unit Height { get; set; }
    }

    public class PageHeaderSection : ReportSectionBase
    {
    }

    public class DetailSection : ReportSectionBase
    {
    }

    public class PageFooterSection : ReportSectionBase
    {
    }

    public abstract class TextItemBase : ReportItem
    {
        public string Value { get; set; }
        public string Format { get; set; }
        public bool CanGrow { get; set; }
        public bool CanShrink { get; set; }
    }

    public class TextBox : TextItemBase
    {
    }

    public class HtmlTextBox : TextItemBase
    {
    }

    public class PictureBox : ReportItem
    {
        public string MimeType { get; set; }
        public ImageSizeMode Sizing { get; set; }
        public object Value { get; set; }
    }

    public class SubReport : ReportItem
    {
        public ReportSource ReportSource { get; set; }
    }

    /// <summary>
    /// An item whose rows come from its DataSource (an ObjectDataSource, or rows bound to it).
    /// </summary>
    public abstract class DataItem : ReportItem
    {
        public object DataSource { get; set; }
    }

    public class TableBodyColumn
    {
        public TableBodyColumn(Unit width)
        {
            Width = width;
        }

        public Unit Width { get; }
    }

    public class TableBodyRow
    {
        public TableBodyRow(Unit height)
        {
            Height = height;
        }

        public Unit Height { get; }
    }

    public class TableCellContainer
    {
        private readonly Dictionary<(int, int), (ReportItem, int, int)> _cells = new Dictionary<(int, int), (ReportItem, int, int)>();

        public void SetCellContent(int rowIndex, int columnIndex, ReportItem item, int rowSpan = 1, int columnSpan = 1)
        {
            _cells[(rowIndex, columnIndex)] = (item, rowSpan, columnSpan);
        }
    }

    public class TableBody : TableCellContainer
    {
        public Collection<TableBodyColumn> Columns { get; } = new Collection<TableBodyColumn>();
        public Collection<TableBodyRow> Rows { get; } = new Collection<TableBodyRow>();
    }

    public class TableGroup
    {
        public string Name { get; set; }
        public ReportItemBase ReportItem { get; set; }
        public Collection<TableGroup> ChildGroups { get; } = new Collection<TableGroup>();
        public Collection<Grouping> Groupings { get; } = new Collection<Grouping>();
    }

    public class Table : DataItem
    {
        public TableBody Body { get; } = new TableBody();
        public Collection<TableGroup> ColumnGroups { get; } = new Collection<TableGroup>();
        public Collection<TableGroup> RowGroups { get; } = new Collection<TableGroup>();
    }
}
