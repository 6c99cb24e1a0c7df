using System;
using Telerik.Reporting;

namespace Belranor.AirSuite.Reporting
{
    /// <summary>
    /// A report in its plainest form: a title over one table or graph of the rows that an object
    /// data source's select method gives for the report's one parameter (ProjectId, or EntityId for
    /// a section of one entity). Abstract, so the report generator does not list it as a section.
    /// </summary>
    public abstract class DataSourceReport : Report
    {
        protected DataSourceReport(string title, DataItem dataItem, Type dataSource, string parameterName)
        {
            var objectDataSource = new ObjectDataSource
            {
                Name = dataSource.Name + "DataSource",
                DataSource = dataSource,
                DataMember = "Get"
            };
            // The data source parameter is named as the select method names its one argument.
            objectDataSource.Parameters.Add(new ObjectDataSourceParameter(
                dataSource.GetMethod("Get", new[] { typeof(string) }).GetParameters()[0].Name, typeof(string), $"= Parameters.{parameterName}.Value"));

            var pageHeaderSection = new PageHeaderSection { Name = "pageHeaderSection1" };
            pageHeaderSection.Items.Add(new TextBox { Name = "titleTextBox", Value = title });

            dataItem.Name = "dataItem1";
            dataItem.DataSource = objectDataSource;
            var detail = new DetailSection { Name = "detail" };
            detail.Items.Add(dataItem);

            Items.AddRange(new ReportItemBase[] { pageHeaderSection, detail });
            Name = GetType().Name;
            ReportParameters.Add(new ReportParameter { Name = parameterName, Text = parameterName });
        }
    }
}
