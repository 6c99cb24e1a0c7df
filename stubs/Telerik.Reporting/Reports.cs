// Stand-in for the Telerik Reporting library (a report renderer not served here), holding only the reports,
// report books, report sources, parameters and object data source members that the project's report code
// and its ReportGenerator use, written from those callers. Values are only stored; ReportProcessor reads them.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing.Printing;
using System.Linq;
using Telerik.Reporting.Drawing;

namespace Telerik.Reporting
{
    public interface IReportDocument
    {
        string DocumentName { get; }
    }

    public class ReportParameter
    {
        public string Name { get; set; }
        public string Text { get; set; }
        public object Value { get; set; }
    }

    public class ReportParameterCollection : Collection<ReportParameter>
    {
        /// <summary>
        /// The parameter of that name, or null when the report declares none.
        /// </summary>
        public ReportParameter this[string name] => this.FirstOrDefault(x => x.Name == name);
    }

    public class PageSettings
    {
        public MarginsU Margins { get; set; }
        public PaperKind PaperKind { get; set; }
        public bool Landscape { get; set; }
        public bool ContinuousPaper { get; set; }
    }

    public class Report : ReportItemBase, IReportDocument, ISupportInitialize
    {
        public object DataSource { get; set; }
        public Unit Width { get; set; }
        public PageSettings PageSettings { get; } = new PageSettings();
        public ReportCollection<StyleRule> StyleSheet { get; } = new ReportCollection<StyleRule>();
        public ReportParameterCollection ReportParameters { get; } = new ReportParameterCollection();
        public string DocumentName => Name;

        void ISupportInitialize.BeginInit()
        {
        }

        void ISupportInitialize.EndInit()
        {
        }
    }

    public class ReportBook : IReportDocument, IDisposable
    {
        public string DocumentName { get; set; }
        public Collection<ReportSource> ReportSources { get; } = new Collection<ReportSource>();

        public void Dispose()
        {
        }
    }

    /// <summary>
    /// A parameter a report source hands to its report; Value may be an expression such as
    /// "= Parameters.ProjectId.Value".
    /// </summary>
    public class Parameter
    {
        public Parameter(string name, object value)
        {
            Name = name;
            Value = value;
        }

        public string Name { get; }
        public object Value { get; }
    }

    public abstract class ReportSource
    {
        public Collection<Parameter> Parameters { get; } = new Collection<Parameter>();
    }

    public class InstanceReportSource : ReportSource
    {
        public IReportDocument ReportDocument { get; set; }
    }

    /// <summary>
    /// A report named by its assembly-qualified type name.
    /// </summary>
    public class TypeReportSource : ReportSource
    {
        public string TypeName { get; set; }
    }

    public class ObjectDataSourceParameter
    {
        public ObjectDataSourceParameter(string name, Type type, object value)
        {
            Name = name;
            Type = type;
            Value = value;
        }

        public string Name { get; }
        public Type Type { get; }
        public object Value { get; }
    }

    /// <summary>
    /// Rows from an object: DataSource is a type (created with its parameterless constructor) or an
    /// instance, DataMember the method (called with Parameters) or property that gives the rows.
    /// </summary>
    public class ObjectDataSource
    {
        public string Name { get; set; }
        public object DataSource { get; set; }
        public string DataMember { get; set; }
        public ReportCollection<ObjectDataSourceParameter> Parameters { get; } = new ReportCollection<ObjectDataSourceParameter>();
    }
}
