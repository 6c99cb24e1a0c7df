/*
 * Field declarations and the public constructor for a Telerik Reporting report: three sections,
 * four tables and their text boxes. InitializeComponent, defined in the other partial files,
 * creates and places each item, so every field is null until that call returns.
 */
using Telerik.Reporting;
namespace Belranor.AirSuite.Reporting.Simulators.SystemComparisons.IndividualSystemSummaries
{
    /// <summary>
    /// The items that InitializeComponent and its four parts (the other partial files) build and lay
    /// out, and the constructor that runs them.
    /// </summary>
    public partial class SystemCompressorSummaryTable
    {
        /// <summary>
        /// The page header, detail and page footer sections, in layout order.
        /// </summary>
        private PageHeaderSection pageHeaderSection1;
        private DetailSection detail;
        private PageFooterSection pageFooterSection1;
        /// <summary>
        /// The four tables, each filled with its text boxes by InitializeComponent.
        /// </summary>
        private Table table1, table2, table3, table4;
        private TextBox textBox1, textBox2, textBox3, textBox4, textBox5, textBox6, textBox7, textBox8, textBox9, textBox10;
        private TextBox textBox11, textBox12, textBox13, textBox14, textBox15, textBox16, textBox17, textBox18, textBox19, textBox20;
        private TextBox textBox21, textBox22, textBox23, textBox24, textBox25, textBox26, textBox27, textBox28, textBox29, textBox30;
        private TextBox textBox31, textBox32, textBox33, textBox34, textBox35, textBox36, textBox37, textBox38, textBox39, textBox40;
        private TextBox textBox41, textBox42, textBox43, textBox44, textBox45, textBox46, textBox47, textBox48, textBox49, textBox50;
        private TextBox textBox51, textBox52, textBox53, textBox54, textBox55, textBox56, textBox57, textBox58, textBox59, textBox60;
        private TextBox textBox61, textBox62, textBox63, textBox64, textBox65, textBox66, textBox67, textBox68, textBox69, textBox70;
        private TextBox textBox71, textBox72, textBox73, textBox74, textBox75, textBox76, textBox77, textBox78, textBox79, textBox80;
        private TextBox textBox81, textBox82, textBox83, textBox84, textBox85, textBox86, textBox87, textBox88, textBox89, textBox90;
        private TextBox textBox91, textBox92, textBox94, textBox95, textBox96, textBox98, textBox99, textBox101, textBox105, textBox106;
        private TextBox textBox107, textBox110, textBox115, textBox116, textBox117, textBox120, textBox125, textBox126, textBox127, textBox130;
        private TextBox textBox135, textBox136, textBox137, textBox140, textBox145, textBox146, textBox147, textBox150, textBox155, textBox156;
        private TextBox textBox157, textBox158, textBox163, textBox164, textBox165;

        /// <summary>
        /// Code that touches any field must run after InitializeComponent. Anything placed before
        /// that call in this constructor would find only nulls.
        /// </summary>
        public SystemCompressorSummaryTable()
        {
            InitializeComponent();
        }
    }
}
