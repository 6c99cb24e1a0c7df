/*
 * Builds a landscape, Letter-sized report with a header image, three subreports stacked in the
 * detail section, and a footer holding a fixed caption and the page number. The single ProjectId
 * report parameter feeds each subreport's ProjectId parameter and the entityId argument of the
 * object data source's Get member.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using Telerik.Reporting;
using Telerik.Reporting.Drawing;
using Belranor.AirSuite.Reporting.Simulators.SystemComparisons.ReportingSources;
using Belranor.AirSuite.Reporting.Simulators.SystemComparisons.SystemRangeReports;

namespace Belranor.AirSuite.Reporting.Simulators.SystemComparisons
{
    /// <summary>
    /// Summary description for ControlComparisonSummary.
    /// </summary>                
    public class SystemComparisonOnePageReport : Telerik.Reporting.Report
    {
        private PageHeaderSection pageHeaderSection1;
        private DetailSection detail;
        private PageFooterSection pageFooterSection1;

        private TextBox textBox1;
        private TextBox textBox2;

        /// <summary>
        /// Its image is read from the embedded resources and scaled proportionally into a 6.5 in
        /// width, which matches the report width.
        /// </summary>
        private PictureBox pictureBox1;

        /// <summary>
        /// Declared first but laid out last: subReport1 sits at 0.2 in, subReport2 at 1.4 in and
        /// this one at 2.6 in. Each is 1.2 in tall, so this one ends at 2.6 + 1.2 = 3.8 in, the
        /// detail height.
        /// </summary>
        private SubReport subReport3;
        private SubReport subReport1;
        private SubReport subReport2;
        private ObjectDataSource SystemsReportDataSource;

        /// <summary>
        /// Without this call every field stays null and the ProjectId parameter is never
        /// registered.
        /// </summary>
        public SystemComparisonOnePageReport()
        {
            // Required for telerik Reporting designer support
            InitializeComponent();
        }

        /// <summary>
        /// Please make sure your report has an assigned ReportSectionConfigurationId in your DataBase.
        /// You can get it from the ReportConfiguration Mapper class.
        /// </summary>
        public static int ReportSectionConfigurationId => 25;

        #region Component Designer generated code
        /// <summary>
        /// Required method for telerik Reporting designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SystemComparisonOnePageReport));
            Telerik.Reporting.TypeReportSource typeReportSource1 = new Telerik.Reporting.TypeReportSource();
            Telerik.Reporting.TypeReportSource typeReportSource2 = new Telerik.Reporting.TypeReportSource();
            Telerik.Reporting.TypeReportSource typeReportSource3 = new Telerik.Reporting.TypeReportSource();
            Telerik.Reporting.ReportParameter reportParameter1 = new Telerik.Reporting.ReportParameter();
            Telerik.Reporting.Drawing.StyleRule styleRule1 = new Telerik.Reporting.Drawing.StyleRule();
            pageHeaderSection1 = new Telerik.Reporting.PageHeaderSection();
            pictureBox1 = new Telerik.Reporting.PictureBox();
            detail = new Telerik.Reporting.DetailSection();
            subReport1 = new Telerik.Reporting.SubReport();
            subReport2 = new Telerik.Reporting.SubReport();
            subReport3 = new Telerik.Reporting.SubReport();
            pageFooterSection1 = new Telerik.Reporting.PageFooterSection();
            textBox1 = new Telerik.Reporting.TextBox();
            textBox2 = new Telerik.Reporting.TextBox();
            SystemsReportDataSource = new Telerik.Reporting.ObjectDataSource();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // pageHeaderSection1
            // 
            pageHeaderSection1.Height = Telerik.Reporting.Drawing.Unit.Inch(0.60000008344650269d);
            pageHeaderSection1.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            pictureBox1});
            pageHeaderSection1.Name = "pageHeaderSection1";
            // 
            // pictureBox1
            // 
            pictureBox1.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0d), Telerik.Reporting.Drawing.Unit.Inch(3.9365557313431054E-05d));
            pictureBox1.MimeType = "image/png";
            pictureBox1.Name = "pictureBox1";
            pictureBox1.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(6.4999213218688965d), Telerik.Reporting.Drawing.Unit.Inch(0.59996068477630615d));
            pictureBox1.Sizing = Telerik.Reporting.Drawing.ImageSizeMode.ScaleProportional;
            pictureBox1.Value = ((object)(resources.GetObject("pictureBox1.Value")));
            // 
            // detail
            // 
            detail.Height = Telerik.Reporting.Drawing.Unit.Inch(3.7999997138977051d);
            detail.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            subReport1,
            subReport2,
            subReport3});
            detail.Name = "detail";
            // 
            // subReport1
            // 
            subReport1.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(3.9277252653846516E-05d), Telerik.Reporting.Drawing.Unit.Inch(0.19999992847442627d));
            subReport1.Name = "subReport1";
            typeReportSource1.Parameters.Add(new Telerik.Reporting.Parameter("ProjectId", "= Parameters.ProjectId.Value"));
            typeReportSource1.TypeName = "Belranor.AirSuite.Reporting.Simulators.SystemComparisons.SystemComparisonSummaryT" +
    "able, Belranor.AirSuite.Reporting, Version=1.0.0.0, Culture=neutral, PublicKeyTok" +
    "en=null";
            subReport1.ReportSource = typeReportSource1;
            subReport1.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(2d), Telerik.Reporting.Drawing.Unit.Inch(1.1999999284744263d));
            // 
            // subReport2
            // 
            subReport2.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0d), Telerik.Reporting.Drawing.Unit.Inch(1.3999998569488525d));
            subReport2.Name = "subReport2";
            typeReportSource2.Parameters.Add(new Telerik.Reporting.Parameter("ProjectId", "= Parameters.ProjectId.Value"));
            typeReportSource2.TypeName = "Belranor.AirSuite.Reporting.Simulators.SystemComparisons.LifeCycleCostComparisonG" +
    "raph, Belranor.AirSuite.Reporting, Version=1.0.0.0, Culture=neutral, PublicKeyToke" +
    "n=null";
            subReport2.ReportSource = typeReportSource2;
            subReport2.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(2d), Telerik.Reporting.Drawing.Unit.Inch(1.1999999284744263d));
            // 
            // subReport3
            // 
            subReport3.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(3.9277252653846516E-05d), Telerik.Reporting.Drawing.Unit.Inch(2.5999999046325684d));
            subReport3.Name = "subReport3";
            typeReportSource3.Parameters.Add(new Telerik.Reporting.Parameter("ProjectId", "= Parameters.ProjectId.Value"));
            typeReportSource3.TypeName = "Belranor.AirSuite.Reporting.Simulators.SystemComparisons.SystemComparisonDetailTa" +
    "ble, Belranor.AirSuite.Reporting, Version=1.0.0.0, Culture=neutral, PublicKeyToke" +
    "n=null";
            subReport3.ReportSource = typeReportSource3;
            subReport3.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(2d), Telerik.Reporting.Drawing.Unit.Inch(1.1999999284744263d));
            // 
            // pageFooterSection1
            // 
            pageFooterSection1.Height = Telerik.Reporting.Drawing.Unit.Inch(0.20000034570693970d);
            pageFooterSection1.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            textBox1,
            textBox2});
            pageFooterSection1.Name = "pageFooterSection1";
            // 
            // textBox1
            // 
            textBox1.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(1.2999997138977051d), Telerik.Reporting.Drawing.Unit.Inch(1.0265244299034748E-07d));
            textBox1.Name = "textBox1";
            textBox1.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(3.9000003337860107d), Telerik.Reporting.Drawing.Unit.Inch(0.2000001221895218d));
            textBox1.Style.Font.Bold = true;
            textBox1.Style.Font.Italic = true;
            textBox1.Style.Font.Name = "Calibri";
            textBox1.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(11d);
            textBox1.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            textBox1.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            textBox1.Value = "Created Using Belranor AirSuite™";
            // 
            // textBox2
            // 
            textBox2.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(5.2999997138977051d), Telerik.Reporting.Drawing.Unit.Inch(1.0265244299034748E-07d));
            textBox2.Name = "textBox2";
            textBox2.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.99992114305496216d), Telerik.Reporting.Drawing.Unit.Inch(0.2000001221895218d));
            textBox2.Style.Font.Bold = true;
            textBox2.Style.Font.Italic = true;
            textBox2.Style.Font.Name = "Calibri";
            textBox2.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(11d);
            textBox2.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Right;
            textBox2.Value = "= PageNumber";
            // 
            // SystemsReportDataSource
            // 
            SystemsReportDataSource.DataMember = "Get";
            SystemsReportDataSource.DataSource = typeof(SystemsReportDataSource);
            SystemsReportDataSource.Name = "SystemsReportDataSource";
            SystemsReportDataSource.Parameters.AddRange(new Telerik.Reporting.ObjectDataSourceParameter[] {
            new Telerik.Reporting.ObjectDataSourceParameter("entityId", typeof(string), "= Parameters.ProjectId.Value")});
            // 
            // SystemComparisonOnePageReport
            // 
            DataSource = SystemsReportDataSource;
            Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            pageHeaderSection1,
            detail,
            pageFooterSection1});
            Name = "ControlComparisonSummary";
            PageSettings.ContinuousPaper = false;
            PageSettings.Landscape = true;
            PageSettings.Margins = new Telerik.Reporting.Drawing.MarginsU(Telerik.Reporting.Drawing.Unit.Inch(0.5d), Telerik.Reporting.Drawing.Unit.Inch(0.5), Telerik.Reporting.Drawing.Unit.Inch(0.5d), Telerik.Reporting.Drawing.Unit.Inch(0.5));
            PageSettings.PaperKind = System.Drawing.Printing.PaperKind.Letter;
            reportParameter1.Name = "ProjectId";
            reportParameter1.Text = "ProjectId";
            ReportParameters.Add(reportParameter1);
            styleRule1.Selectors.AddRange(new Telerik.Reporting.Drawing.ISelector[] {
            new Telerik.Reporting.Drawing.TypeSelector(typeof(Telerik.Reporting.TextItemBase)),
            new Telerik.Reporting.Drawing.TypeSelector(typeof(Telerik.Reporting.HtmlTextBox))});
            styleRule1.Style.Padding.Left = Telerik.Reporting.Drawing.Unit.Point(2d);
            styleRule1.Style.Padding.Right = Telerik.Reporting.Drawing.Unit.Point(2d);
            StyleSheet.AddRange(new Telerik.Reporting.Drawing.StyleRule[] {
            styleRule1});
            Width = Telerik.Reporting.Drawing.Unit.Inch(6.4999213218688965d);
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();

        }
        #endregion
    }
}
