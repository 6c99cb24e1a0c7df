/*
 * Lays out a Telerik report table comparing compressors, with Compressor2 and Compressor3 cells
 * shown only when their IsVisible field is true.
 */
namespace Belranor.AirSuite.Reporting.Simulators.SystemComparisons.IndividualSystemSummaries
{
    using System.ComponentModel;
    using System.Drawing;
    using Telerik.Reporting;
    using Telerik.Reporting.Drawing;

    public partial class SystemCompressorSummaryTable : Telerik.Reporting.Report
    {
        /// <summary>
        /// Creates every control before BeginInit, then styles them; the remaining setup continues
        /// in Part2 through Part5, called in order.
        /// </summary>
        private void InitializeComponent()
        {
            //textBox23
            this.textBox23 = new Telerik.Reporting.TextBox();
            //textBox43
            this.textBox43 = new Telerik.Reporting.TextBox();
            //textBox53
            this.textBox53 = new Telerik.Reporting.TextBox();
            //textBox2
            this.textBox2 = new Telerik.Reporting.TextBox();
            //textBox40
            this.textBox40 = new Telerik.Reporting.TextBox();
            //textBox55
            this.textBox55 = new Telerik.Reporting.TextBox();
            //textBox65
            this.textBox65 = new Telerik.Reporting.TextBox();
            //textBox4
            this.textBox4 = new Telerik.Reporting.TextBox();
            //textBox27
            this.textBox27 = new Telerik.Reporting.TextBox();
            //textBox1
            this.textBox1 = new Telerik.Reporting.TextBox();
            //textBox29
            this.textBox29 = new Telerik.Reporting.TextBox();
            //textBox44
            this.textBox44 = new Telerik.Reporting.TextBox();
            //textBox73
            this.textBox73 = new Telerik.Reporting.TextBox();
            //textBox46
            this.textBox46 = new Telerik.Reporting.TextBox();
            //textBox60
            this.textBox60 = new Telerik.Reporting.TextBox();
            //textBox66
            this.textBox66 = new Telerik.Reporting.TextBox();
            //textBox5
            this.textBox5 = new Telerik.Reporting.TextBox();
            //textBox28
            this.textBox28 = new Telerik.Reporting.TextBox();
            //textBox75
            this.textBox75 = new Telerik.Reporting.TextBox();
            //textBox3
            this.textBox3 = new Telerik.Reporting.TextBox();
            //textBox32
            this.textBox32 = new Telerik.Reporting.TextBox();
            //textBox51
            this.textBox51 = new Telerik.Reporting.TextBox();
            //textBox50
            this.textBox50 = new Telerik.Reporting.TextBox();
            //textBox10
            this.textBox10 = new Telerik.Reporting.TextBox();
            //textBox70
            this.textBox70 = new Telerik.Reporting.TextBox();
            //textBox14
            this.textBox14 = new Telerik.Reporting.TextBox();
            //textBox41
            this.textBox41 = new Telerik.Reporting.TextBox();
            //textBox77
            this.textBox77 = new Telerik.Reporting.TextBox();
            //textBox19
            this.textBox19 = new Telerik.Reporting.TextBox();
            //textBox33
            this.textBox33 = new Telerik.Reporting.TextBox();
            //textBox47
            this.textBox47 = new Telerik.Reporting.TextBox();
            //textBox61
            this.textBox61 = new Telerik.Reporting.TextBox();
            //textBox22
            this.textBox22 = new Telerik.Reporting.TextBox();
            //textBox15
            this.textBox15 = new Telerik.Reporting.TextBox();
            //textBox57
            this.textBox57 = new Telerik.Reporting.TextBox();
            //textBox67
            this.textBox67 = new Telerik.Reporting.TextBox();
            //textBox6
            this.textBox6 = new Telerik.Reporting.TextBox();
            //textBox30
            this.textBox30 = new Telerik.Reporting.TextBox();
            //textBox82
            this.textBox82 = new Telerik.Reporting.TextBox();
            //textBox34
            this.textBox34 = new Telerik.Reporting.TextBox();
            //textBox48
            this.textBox48 = new Telerik.Reporting.TextBox();
            //textBox62
            this.textBox62 = new Telerik.Reporting.TextBox();
            //textBox25
            this.textBox25 = new Telerik.Reporting.TextBox();
            //textBox18
            this.textBox18 = new Telerik.Reporting.TextBox();
            //textBox58
            this.textBox58 = new Telerik.Reporting.TextBox();
            //textBox68
            this.textBox68 = new Telerik.Reporting.TextBox();
            //textBox12
            this.textBox12 = new Telerik.Reporting.TextBox();
            //textBox38
            this.textBox38 = new Telerik.Reporting.TextBox();
            //textBox76
            this.textBox76 = new Telerik.Reporting.TextBox();
            //textBox35
            this.textBox35 = new Telerik.Reporting.TextBox();
            //textBox49
            this.textBox49 = new Telerik.Reporting.TextBox();
            //textBox63
            this.textBox63 = new Telerik.Reporting.TextBox();
            //textBox31
            this.textBox31 = new Telerik.Reporting.TextBox();
            //textBox21
            this.textBox21 = new Telerik.Reporting.TextBox();
            //textBox59
            this.textBox59 = new Telerik.Reporting.TextBox();
            //textBox69
            this.textBox69 = new Telerik.Reporting.TextBox();
            //textBox13
            this.textBox13 = new Telerik.Reporting.TextBox();
            //textBox39
            this.textBox39 = new Telerik.Reporting.TextBox();
            //textBox16
            this.textBox16 = new Telerik.Reporting.TextBox();
            //textBox72
            this.textBox72 = new Telerik.Reporting.TextBox();
            //textBox36
            this.textBox36 = new Telerik.Reporting.TextBox();
            //textBox54
            this.textBox54 = new Telerik.Reporting.TextBox();
            //textBox64
            this.textBox64 = new Telerik.Reporting.TextBox();
            //textBox74
            this.textBox74 = new Telerik.Reporting.TextBox();
            //textBox24
            this.textBox24 = new Telerik.Reporting.TextBox();
            //textBox45
            this.textBox45 = new Telerik.Reporting.TextBox();
            //textBox81
            this.textBox81 = new Telerik.Reporting.TextBox();
            //textBox98
            this.textBox98 = new Telerik.Reporting.TextBox();
            //textBox105
            this.textBox105 = new Telerik.Reporting.TextBox();
            //textBox106
            this.textBox106 = new Telerik.Reporting.TextBox();
            //textBox107
            this.textBox107 = new Telerik.Reporting.TextBox();
            //textBox110
            this.textBox110 = new Telerik.Reporting.TextBox();
            //textBox115
            this.textBox115 = new Telerik.Reporting.TextBox();
            //textBox116
            this.textBox116 = new Telerik.Reporting.TextBox();
            //textBox117
            this.textBox117 = new Telerik.Reporting.TextBox();
            //textBox120
            this.textBox120 = new Telerik.Reporting.TextBox();
            //textBox125
            this.textBox125 = new Telerik.Reporting.TextBox();
            //textBox126
            this.textBox126 = new Telerik.Reporting.TextBox();
            //textBox127
            this.textBox127 = new Telerik.Reporting.TextBox();
            //textBox130
            this.textBox130 = new Telerik.Reporting.TextBox();
            //textBox135
            this.textBox135 = new Telerik.Reporting.TextBox();
            //textBox136
            this.textBox136 = new Telerik.Reporting.TextBox();
            //textBox137
            this.textBox137 = new Telerik.Reporting.TextBox();
            //textBox140
            this.textBox140 = new Telerik.Reporting.TextBox();
            //textBox145
            this.textBox145 = new Telerik.Reporting.TextBox();
            //textBox146
            this.textBox146 = new Telerik.Reporting.TextBox();
            //textBox147
            this.textBox147 = new Telerik.Reporting.TextBox();
            //textBox150
            this.textBox150 = new Telerik.Reporting.TextBox();
            //textBox155
            this.textBox155 = new Telerik.Reporting.TextBox();
            //textBox156
            this.textBox156 = new Telerik.Reporting.TextBox();
            //textBox157
            this.textBox157 = new Telerik.Reporting.TextBox();
            //textBox158
            this.textBox158 = new Telerik.Reporting.TextBox();
            //textBox163
            this.textBox163 = new Telerik.Reporting.TextBox();
            //textBox164
            this.textBox164 = new Telerik.Reporting.TextBox();
            //textBox165
            this.textBox165 = new Telerik.Reporting.TextBox();
            //pageHeaderSection1
            this.pageHeaderSection1 = new Telerik.Reporting.PageHeaderSection();
            //detail
            this.detail = new Telerik.Reporting.DetailSection();
            //table1
            this.table1 = new Telerik.Reporting.Table();
            this.textBox85 = new Telerik.Reporting.TextBox();
            //textBox86
            this.textBox86 = new Telerik.Reporting.TextBox();
            //textBox87
            this.textBox87 = new Telerik.Reporting.TextBox();
            //textBox88
            this.textBox88 = new Telerik.Reporting.TextBox();
            //textBox89
            this.textBox89 = new Telerik.Reporting.TextBox();
            //textBox7
            this.textBox7 = new Telerik.Reporting.TextBox();
            //textBox26
            this.textBox26 = new Telerik.Reporting.TextBox();
            //table2
            this.table2 = new Telerik.Reporting.Table();
            this.textBox9 = new Telerik.Reporting.TextBox();
            //textBox11
            this.textBox11 = new Telerik.Reporting.TextBox();
            //textBox17
            this.textBox17 = new Telerik.Reporting.TextBox();
            //textBox92
            this.textBox92 = new Telerik.Reporting.TextBox();
            //textBox94
            this.textBox94 = new Telerik.Reporting.TextBox();
            //textBox95
            this.textBox95 = new Telerik.Reporting.TextBox();
            //textBox96
            this.textBox96 = new Telerik.Reporting.TextBox();
            //textBox99
            this.textBox99 = new Telerik.Reporting.TextBox();
            //textBox101
            this.textBox101 = new Telerik.Reporting.TextBox();
            //textBox37
            this.textBox37 = new Telerik.Reporting.TextBox();
            //textBox42
            this.textBox42 = new Telerik.Reporting.TextBox();
            //textBox71
            this.textBox71 = new Telerik.Reporting.TextBox();
            //textBox20
            this.textBox20 = new Telerik.Reporting.TextBox();
            //textBox8
            this.textBox8 = new Telerik.Reporting.TextBox();
            //table3
            this.table3 = new Telerik.Reporting.Table();
            this.textBox78 = new Telerik.Reporting.TextBox();
            //textBox79
            this.textBox79 = new Telerik.Reporting.TextBox();
            //textBox80
            this.textBox80 = new Telerik.Reporting.TextBox();
            //textBox83
            this.textBox83 = new Telerik.Reporting.TextBox();
            //textBox84
            this.textBox84 = new Telerik.Reporting.TextBox();
            //textBox90
            this.textBox90 = new Telerik.Reporting.TextBox();
            //textBox91
            this.textBox91 = new Telerik.Reporting.TextBox();
            //table4
            this.table4 = new Telerik.Reporting.Table();
            this.textBox52 = new Telerik.Reporting.TextBox();
            //pageFooterSection1
            this.pageFooterSection1 = new Telerik.Reporting.PageFooterSection();
            //textBox56
            this.textBox56 = new Telerik.Reporting.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            //
            // textBox23
            //
            this.textBox23.Name = "textBox23";
            this.textBox23.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.0648020505905151D), Telerik.Reporting.Drawing.Unit.Inch(0.20000000298023224D));
            this.textBox23.Style.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(243)))), ((int)(((byte)(227)))));
            this.textBox23.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox23.Style.BorderStyle.Left = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox23.Style.BorderStyle.Right = Telerik.Reporting.Drawing.BorderType.Double;
            this.textBox23.Style.Font.Name = "Calibri";
            this.textBox23.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox23.StyleName = "";
            this.textBox23.Value = "Annual Hours";
            //
            // textBox43
            //
            this.textBox43.Name = "textBox43";
            this.textBox43.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.0648020505905151D), Telerik.Reporting.Drawing.Unit.Inch(0.19999998807907104D));
            this.textBox43.Style.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(243)))), ((int)(((byte)(227)))));
            this.textBox43.Style.BorderStyle.Left = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox43.Style.BorderStyle.Right = Telerik.Reporting.Drawing.BorderType.Double;
            this.textBox43.Style.Font.Name = "Calibri";
            this.textBox43.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox43.StyleName = "";
            this.textBox43.Value = "Average Flow";
            //
            // textBox53
            //
            this.textBox53.Name = "textBox53";
            this.textBox53.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.0648020505905151D), Telerik.Reporting.Drawing.Unit.Inch(0.19999998807907104D));
            this.textBox53.Style.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(243)))), ((int)(((byte)(227)))));
            this.textBox53.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Double;
            this.textBox53.Style.BorderStyle.Left = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox53.Style.BorderStyle.Right = Telerik.Reporting.Drawing.BorderType.Double;
            this.textBox53.Style.BorderStyle.Top = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox53.Style.Font.Name = "Calibri";
            this.textBox53.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox53.StyleName = "";
            this.textBox53.Value = "Shift";
            //
            // textBox2
            //
            this.textBox2.Name = "textBox2";
            this.textBox2.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.064801812171936D), Telerik.Reporting.Drawing.Unit.Inch(0.7917455434799194D));
            this.textBox2.Style.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(236)))), ((int)(((byte)(236)))));
            this.textBox2.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox2.Style.BorderStyle.Left = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox2.Style.BorderStyle.Right = Telerik.Reporting.Drawing.BorderType.Double;
            this.textBox2.Style.BorderStyle.Top = Telerik.Reporting.Drawing.BorderType.Double;
            this.textBox2.Style.Font.Name = "Calibri";
            this.textBox2.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(11D);
            this.textBox2.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox2.StyleName = "";
            this.textBox2.Value = "Full Load Package Power";
            //
            // textBox40
            //
            this.textBox40.Name = "textBox40";
            this.textBox40.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.064801812171936D), Telerik.Reporting.Drawing.Unit.Inch(0.28301888704299927D));
            this.textBox40.Style.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(236)))), ((int)(((byte)(236)))));
            this.textBox40.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Double;
            this.textBox40.Style.BorderStyle.Left = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox40.Style.BorderStyle.Right = Telerik.Reporting.Drawing.BorderType.Double;
            this.textBox40.Style.BorderStyle.Top = Telerik.Reporting.Drawing.BorderType.Double;
            this.textBox40.Style.Font.Name = "Calibri";
            this.textBox40.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(11D);
            this.textBox40.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox40.StyleName = "";
            this.textBox40.Value = "Rated Full Load Flow";
            //
            // textBox55
            //
            this.textBox55.Name = "textBox55";
            this.textBox55.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.064801812171936D), Telerik.Reporting.Drawing.Unit.Inch(0.28301888704299927D));
            this.textBox55.Style.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(236)))), ((int)(((byte)(236)))));
            this.textBox55.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Double;
            this.textBox55.Style.BorderStyle.Left = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox55.Style.BorderStyle.Right = Telerik.Reporting.Drawing.BorderType.Double;
            this.textBox55.Style.BorderStyle.Top = Telerik.Reporting.Drawing.BorderType.Double;
            this.textBox55.Style.Font.Name = "Calibri";
            this.textBox55.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(11D);
            this.textBox55.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox55.StyleName = "";
            this.textBox55.Value = "Control Type";
            //
            // textBox65
            //
            this.textBox65.Name = "textBox65";
            this.textBox65.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.064801812171936D), Telerik.Reporting.Drawing.Unit.Inch(0.28301888704299927D));
            this.textBox65.Style.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(236)))), ((int)(((byte)(236)))));
            this.textBox65.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Double;
            this.textBox65.Style.BorderStyle.Left = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox65.Style.BorderStyle.Right = Telerik.Reporting.Drawing.BorderType.Double;
            this.textBox65.Style.BorderStyle.Top = Telerik.Reporting.Drawing.BorderType.Double;
            this.textBox65.Style.Font.Name = "Calibri";
            this.textBox65.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(11D);
            this.textBox65.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox65.StyleName = "";
            this.textBox65.Value = "Nominal Power";
            //
            // textBox4
            //
            this.textBox4.Name = "textBox4";
            this.textBox4.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.064801812171936D), Telerik.Reporting.Drawing.Unit.Inch(0.2830188572406769D));
            this.textBox4.Style.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(236)))), ((int)(((byte)(236)))));
            this.textBox4.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Double;
            this.textBox4.Style.BorderStyle.Left = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox4.Style.BorderStyle.Right = Telerik.Reporting.Drawing.BorderType.Double;
            this.textBox4.Style.BorderStyle.Top = Telerik.Reporting.Drawing.BorderType.Double;
            this.textBox4.Style.Font.Name = "Calibri";
            this.textBox4.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(11D);
            this.textBox4.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox4.StyleName = "";
            this.textBox4.Value = "Model";
            //
            // textBox27
            //
            this.textBox27.Name = "textBox27";
            this.textBox27.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.064801812171936D), Telerik.Reporting.Drawing.Unit.Inch(0.28301888704299927D));
            this.textBox27.Style.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(236)))), ((int)(((byte)(236)))));
            this.textBox27.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Double;
            this.textBox27.Style.BorderStyle.Left = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox27.Style.BorderStyle.Right = Telerik.Reporting.Drawing.BorderType.Double;
            this.textBox27.Style.BorderStyle.Top = Telerik.Reporting.Drawing.BorderType.Double;
            this.textBox27.Style.Font.Name = "Calibri";
            this.textBox27.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(11D);
            this.textBox27.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox27.StyleName = "";
            this.textBox27.Value = "Manufacturer";
            //
            // textBox1
            //
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.064801812171936D), Telerik.Reporting.Drawing.Unit.Inch(0.22677572071552277D));
            this.textBox1.Style.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(236)))), ((int)(((byte)(236)))));
            this.textBox1.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Double;
            this.textBox1.Style.BorderStyle.Left = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox1.Style.BorderStyle.Right = Telerik.Reporting.Drawing.BorderType.Double;
            this.textBox1.Style.BorderStyle.Top = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox1.Style.Font.Bold = false;
            this.textBox1.Style.Font.Name = "Calibri";
            this.textBox1.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(11D);
            this.textBox1.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox1.Value = "Name";
            //
            // textBox29
            //
            this.textBox29.Name = "textBox29";
            this.textBox29.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.0001832246780396D), Telerik.Reporting.Drawing.Unit.Inch(0.20000000298023224D));
            this.textBox29.Style.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(243)))), ((int)(((byte)(227)))));
            this.textBox29.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox29.Style.BorderStyle.Right = Telerik.Reporting.Drawing.BorderType.Double;
            this.textBox29.Style.Font.Name = "Calibri";
            this.textBox29.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox29.StyleName = "";
            this.textBox29.Value = "Cost";
            //
            // textBox44
            //
            this.textBox44.Name = "textBox44";
            this.textBox44.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.00018310546875D), Telerik.Reporting.Drawing.Unit.Inch(0.19999998807907104D));
            this.textBox44.Style.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(243)))), ((int)(((byte)(227)))));
            this.textBox44.Style.BorderStyle.Right = Telerik.Reporting.Drawing.BorderType.Double;
            this.textBox44.Style.Font.Name = "Calibri";
            this.textBox44.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox44.StyleName = "";
            this.textBox44.Value = "=Fields.CapacityHeader";
            //
            // textBox73
            //
            this.textBox73.Name = "textBox73";
            this.textBox73.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.00018310546875D), Telerik.Reporting.Drawing.Unit.Inch(0.19999998807907104D));
            this.textBox73.Style.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(243)))), ((int)(((byte)(227)))));
            this.textBox73.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Double;
            this.textBox73.Style.BorderStyle.Left = Telerik.Reporting.Drawing.BorderType.Double;
            this.textBox73.Style.BorderStyle.Right = Telerik.Reporting.Drawing.BorderType.Double;
            this.textBox73.Style.BorderStyle.Top = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox73.Style.Font.Bold = false;
            this.textBox73.Style.Font.Name = "Calibri";
            this.textBox73.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(10D);
            this.textBox73.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox73.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox73.Value = "=Fields.Compressor1.Name";
            //
            // textBox46
            //
            this.textBox46.Name = "textBox46";
            this.textBox46.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.00018310546875D), Telerik.Reporting.Drawing.Unit.Inch(0.7917455434799194D));
            this.textBox46.Style.BackgroundColor = System.Drawing.Color.White;
            this.textBox46.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox46.Style.BorderStyle.Left = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox46.Style.BorderStyle.Right = Telerik.Reporting.Drawing.BorderType.Double;
            this.textBox46.Style.BorderStyle.Top = Telerik.Reporting.Drawing.BorderType.Double;
            this.textBox46.Style.Font.Bold = false;
            this.textBox46.Style.Font.Name = "Calibri";
            this.textBox46.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(10D);
            this.textBox46.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox46.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox46.Value = "=Fields.Compressor1.FullLoadPackagePower";
            //
            // textBox60
            //
            this.textBox60.Name = "textBox60";
            this.textBox60.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.00018310546875D), Telerik.Reporting.Drawing.Unit.Inch(0.28301888704299927D));
            this.textBox60.Style.BackgroundColor = System.Drawing.Color.White;
            this.textBox60.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Double;
            this.textBox60.Style.BorderStyle.Left = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox60.Style.BorderStyle.Right = Telerik.Reporting.Drawing.BorderType.Double;
            this.textBox60.Style.BorderStyle.Top = Telerik.Reporting.Drawing.BorderType.Double;
            this.textBox60.Style.Font.Bold = false;
            this.textBox60.Style.Font.Name = "Calibri";
            this.textBox60.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(10D);
            this.textBox60.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox60.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox60.Value = "=Fields.Compressor1.RatedFullLoadFlow";
            //
            // textBox66
            //
            this.textBox66.Name = "textBox66";
            this.textBox66.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.00018310546875D), Telerik.Reporting.Drawing.Unit.Inch(0.28301888704299927D));
            this.textBox66.Style.BackgroundColor = System.Drawing.Color.White;
            this.textBox66.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Double;
            this.textBox66.Style.BorderStyle.Left = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox66.Style.BorderStyle.Right = Telerik.Reporting.Drawing.BorderType.Double;
            this.textBox66.Style.BorderStyle.Top = Telerik.Reporting.Drawing.BorderType.Double;
            this.textBox66.Style.Font.Bold = false;
            this.textBox66.Style.Font.Name = "Calibri";
            this.textBox66.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(10D);
            this.textBox66.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox66.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox66.Value = "=Fields.Compressor1.ControlType";
            //
            // textBox5
            //
            this.textBox5.Name = "textBox5";
            this.textBox5.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.00018310546875D), Telerik.Reporting.Drawing.Unit.Inch(0.28301888704299927D));
            this.textBox5.Style.BackgroundColor = System.Drawing.Color.White;
            this.textBox5.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Double;
            this.textBox5.Style.BorderStyle.Left = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox5.Style.BorderStyle.Right = Telerik.Reporting.Drawing.BorderType.Double;
            this.textBox5.Style.BorderStyle.Top = Telerik.Reporting.Drawing.BorderType.Double;
            this.textBox5.Style.Font.Bold = false;
            this.textBox5.Style.Font.Name = "Calibri";
            this.textBox5.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(10D);
            this.textBox5.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox5.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox5.Value = "=Fields.Compressor1.NominalPower";
            //
            // textBox28
            //
            this.textBox28.Name = "textBox28";
            this.textBox28.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.00018310546875D), Telerik.Reporting.Drawing.Unit.Inch(0.2830188572406769D));
            this.textBox28.Style.BackgroundColor = System.Drawing.Color.White;
            this.textBox28.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Double;
            this.textBox28.Style.BorderStyle.Left = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox28.Style.BorderStyle.Right = Telerik.Reporting.Drawing.BorderType.Double;
            this.textBox28.Style.BorderStyle.Top = Telerik.Reporting.Drawing.BorderType.Double;
            this.textBox28.Style.Font.Bold = false;
            this.textBox28.Style.Font.Name = "Calibri";
            this.textBox28.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(10D);
            this.textBox28.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox28.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox28.Value = "=Fields.Compressor1.Model";
            //
            // textBox75
            //
            this.textBox75.Name = "textBox75";
            this.textBox75.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.00018310546875D), Telerik.Reporting.Drawing.Unit.Inch(0.28301888704299927D));
            this.textBox75.Style.BackgroundColor = System.Drawing.Color.White;
            this.textBox75.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Double;
            this.textBox75.Style.BorderStyle.Left = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox75.Style.BorderStyle.Right = Telerik.Reporting.Drawing.BorderType.Double;
            this.textBox75.Style.BorderStyle.Top = Telerik.Reporting.Drawing.BorderType.Double;
            this.textBox75.Style.Font.Bold = false;
            this.textBox75.Style.Font.Name = "Calibri";
            this.textBox75.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(10D);
            this.textBox75.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox75.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox75.Value = "=Fields.Compressor1.Manufacturer";
            //
            // textBox3
            //
            this.textBox3.Name = "textBox3";
            this.textBox3.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.00018310546875D), Telerik.Reporting.Drawing.Unit.Inch(0.22677572071552277D));
            this.textBox3.Style.BackgroundColor = System.Drawing.Color.White;
            this.textBox3.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Double;
            this.textBox3.Style.BorderStyle.Left = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox3.Style.BorderStyle.Right = Telerik.Reporting.Drawing.BorderType.Double;
            this.textBox3.Style.BorderStyle.Top = Telerik.Reporting.Drawing.BorderType.Double;
            this.textBox3.Style.Font.Bold = false;
            this.textBox3.Style.Font.Name = "Calibri";
            this.textBox3.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(10D);
            this.textBox3.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox3.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox3.Value = "=Fields.Compressor1.Name";
            //
            // textBox32
            //
            this.textBox32.Bindings.AddRange(new Telerik.Reporting.Binding[] {
            new Telerik.Reporting.Binding("Visible", "=Fields.Compressor2.IsVisible")});
            this.textBox32.Name = "textBox32";
            this.textBox32.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.9583358764648438D), Telerik.Reporting.Drawing.Unit.Inch(0.20000000298023224D));
            this.textBox32.Style.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(243)))), ((int)(((byte)(227)))));
            this.textBox32.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox32.Style.Font.Name = "Calibri";
            this.textBox32.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox32.StyleName = "";
            this.textBox32.Value = "Cost";
            //
            // textBox51
            //
            this.textBox51.Bindings.AddRange(new Telerik.Reporting.Binding[] {
            new Telerik.Reporting.Binding("Visible", "=Fields.Compressor2.IsVisible")});
            this.textBox51.Name = "textBox51";
            this.textBox51.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.9583356976509094D), Telerik.Reporting.Drawing.Unit.Inch(0.19999998807907104D));
            this.textBox51.Style.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(243)))), ((int)(((byte)(227)))));
            this.textBox51.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Double;
            this.textBox51.Style.BorderStyle.Left = Telerik.Reporting.Drawing.BorderType.Double;
            this.textBox51.Style.BorderStyle.Right = Telerik.Reporting.Drawing.BorderType.Double;
            this.textBox51.Style.BorderStyle.Top = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox51.Style.Font.Bold = false;
            this.textBox51.Style.Font.Name = "Calibri";
            this.textBox51.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(10D);
            this.textBox51.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox51.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox51.Value = "=Fields.Compressor2.Name";
            //
            // textBox50
            //
            this.textBox50.Bindings.AddRange(new Telerik.Reporting.Binding[] {
            new Telerik.Reporting.Binding("Visible", "=Fields.Compressor2.IsVisible")});
            this.textBox50.Name = "textBox50";
            this.textBox50.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.9583359956741333D), Telerik.Reporting.Drawing.Unit.Inch(0.7917455434799194D));
            this.textBox50.Style.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(236)))), ((int)(((byte)(236)))));
            this.textBox50.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox50.Style.BorderStyle.Left = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox50.Style.BorderStyle.Right = Telerik.Reporting.Drawing.BorderType.Double;
            this.textBox50.Style.BorderStyle.Top = Telerik.Reporting.Drawing.BorderType.Double;
            this.textBox50.Style.Font.Bold = false;
            this.textBox50.Style.Font.Name = "Calibri";
            this.textBox50.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(10D);
            this.textBox50.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox50.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox50.Value = "=Fields.Compressor2.FullLoadPackagePower";
            //
            // textBox10
            //
            this.textBox10.Bindings.AddRange(new Telerik.Reporting.Binding[] {
            new Telerik.Reporting.Binding("Visible", "=Fields.Compressor2.IsVisible")});
            this.textBox10.Name = "textBox10";
            this.textBox10.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.9583359956741333D), Telerik.Reporting.Drawing.Unit.Inch(0.28301888704299927D));
            this.textBox10.Style.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(236)))), ((int)(((byte)(236)))));
            this.textBox10.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Double;
            this.textBox10.Style.BorderStyle.Left = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox10.Style.BorderStyle.Right = Telerik.Reporting.Drawing.BorderType.Double;
            this.textBox10.Style.BorderStyle.Top = Telerik.Reporting.Drawing.BorderType.Double;
            this.textBox10.Style.Font.Bold = false;
            this.textBox10.Style.Font.Name = "Calibri";
            this.textBox10.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(10D);
            this.textBox10.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox10.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox10.Value = "=Fields.Compressor2.RatedFullLoadFlow";
            //
            // textBox70
            //
            this.textBox70.Bindings.AddRange(new Telerik.Reporting.Binding[] {
            new Telerik.Reporting.Binding("Visible", "=Fields.Compressor2.IsVisible")});
            this.textBox70.Name = "textBox70";
            this.textBox70.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.9583359956741333D), Telerik.Reporting.Drawing.Unit.Inch(0.28301888704299927D));
            this.textBox70.Style.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(236)))), ((int)(((byte)(236)))));
            this.textBox70.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Double;
            this.textBox70.Style.BorderStyle.Left = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox70.Style.BorderStyle.Right = Telerik.Reporting.Drawing.BorderType.Double;
            this.textBox70.Style.BorderStyle.Top = Telerik.Reporting.Drawing.BorderType.Double;
            this.textBox70.Style.Font.Bold = false;
            this.textBox70.Style.Font.Name = "Calibri";
            this.textBox70.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(10D);
            this.textBox70.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox70.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox70.Value = "=Fields.Compressor2.ControlType";
            //
            // textBox14
            //
            this.textBox14.Bindings.AddRange(new Telerik.Reporting.Binding[] {
            new Telerik.Reporting.Binding("Visible", "=Fields.Compressor2.IsVisible")});
            this.textBox14.Name = "textBox14";
            this.textBox14.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.9583359956741333D), Telerik.Reporting.Drawing.Unit.Inch(0.28301888704299927D));
            this.textBox14.Style.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(236)))), ((int)(((byte)(236)))));
            this.textBox14.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Double;
            this.textBox14.Style.BorderStyle.Left = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox14.Style.BorderStyle.Right = Telerik.Reporting.Drawing.BorderType.Double;
            this.textBox14.Style.BorderStyle.Top = Telerik.Reporting.Drawing.BorderType.Double;
            this.textBox14.Style.Font.Bold = false;
            this.textBox14.Style.Font.Name = "Calibri";
            this.textBox14.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(10D);
            this.textBox14.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox14.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox14.Value = "=Fields.Compressor2.NominalPower";
            //
            // textBox41
            //
            this.textBox41.Bindings.AddRange(new Telerik.Reporting.Binding[] {
            new Telerik.Reporting.Binding("Visible", "=Fields.Compressor2.IsVisible")});
            this.textBox41.Name = "textBox41";
            this.textBox41.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.9583359956741333D), Telerik.Reporting.Drawing.Unit.Inch(0.2830188572406769D));
            this.textBox41.Style.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(236)))), ((int)(((byte)(236)))));
            this.textBox41.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Double;
            this.textBox41.Style.BorderStyle.Left = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox41.Style.BorderStyle.Right = Telerik.Reporting.Drawing.BorderType.Double;
            this.textBox41.Style.BorderStyle.Top = Telerik.Reporting.Drawing.BorderType.Double;
            this.textBox41.Style.Font.Bold = false;
            this.textBox41.Style.Font.Name = "Calibri";
            this.textBox41.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(10D);
            this.textBox41.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox41.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox41.Value = "=Fields.Compressor2.Model";
            //
            // textBox77
            //
            this.textBox77.Bindings.AddRange(new Telerik.Reporting.Binding[] {
            new Telerik.Reporting.Binding("Visible", "=Fields.Compressor2.IsVisible")});
            this.textBox77.Name = "textBox77";
            this.textBox77.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.9583359956741333D), Telerik.Reporting.Drawing.Unit.Inch(0.28301888704299927D));
            this.textBox77.Style.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(236)))), ((int)(((byte)(236)))));
            this.textBox77.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Double;
            this.textBox77.Style.BorderStyle.Left = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox77.Style.BorderStyle.Right = Telerik.Reporting.Drawing.BorderType.Double;
            this.textBox77.Style.BorderStyle.Top = Telerik.Reporting.Drawing.BorderType.Double;
            this.textBox77.Style.Font.Bold = false;
            this.textBox77.Style.Font.Name = "Calibri";
            this.textBox77.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(10D);
            this.textBox77.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox77.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox77.Value = "=Fields.Compressor2.Manufacturer";
            //
            // textBox19
            //
            this.textBox19.Bindings.AddRange(new Telerik.Reporting.Binding[] {
            new Telerik.Reporting.Binding("Visible", "=Fields.Compressor2.IsVisible")});
            this.textBox19.Name = "textBox19";
            this.textBox19.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.9583359956741333D), Telerik.Reporting.Drawing.Unit.Inch(0.22677572071552277D));
            this.textBox19.Style.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(236)))), ((int)(((byte)(236)))));
            this.textBox19.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Double;
            this.textBox19.Style.BorderStyle.Left = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox19.Style.BorderStyle.Right = Telerik.Reporting.Drawing.BorderType.Double;
            this.textBox19.Style.BorderStyle.Top = Telerik.Reporting.Drawing.BorderType.Double;
            this.textBox19.Style.Font.Bold = false;
            this.textBox19.Style.Font.Name = "Calibri";
            this.textBox19.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(10D);
            this.textBox19.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox19.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox19.Value = "=Fields.Compressor2.Name";
            //
            // textBox33
            //
            this.textBox33.Bindings.AddRange(new Telerik.Reporting.Binding[] {
            new Telerik.Reporting.Binding("Visible", "=Fields.Compressor3.IsVisible")});
            this.textBox33.Name = "textBox33";
            this.textBox33.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.1433360576629639D), Telerik.Reporting.Drawing.Unit.Inch(0.20000000298023224D));
            this.textBox33.Style.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(243)))), ((int)(((byte)(227)))));
            this.textBox33.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox33.Style.Font.Name = "Calibri";
            this.textBox33.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox33.StyleName = "";
            this.textBox33.Value = "Cost";
            //
            // textBox47
            //
            this.textBox47.Bindings.AddRange(new Telerik.Reporting.Binding[] {
            new Telerik.Reporting.Binding("Visible", "=Fields.Compressor3.IsVisible")});
            this.textBox47.Name = "textBox47";
            this.textBox47.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.1433359384536743D), Telerik.Reporting.Drawing.Unit.Inch(0.19999998807907104D));
            this.textBox47.Style.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(243)))), ((int)(((byte)(227)))));
            this.textBox47.Style.Font.Name = "Calibri";
            this.textBox47.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox47.StyleName = "";
            this.textBox47.Value = "=Fields.CapacityHeader";
            //
            // textBox61
            //
            this.textBox61.Bindings.AddRange(new Telerik.Reporting.Binding[] {
            new Telerik.Reporting.Binding("Visible", "=Fields.Compressor3.IsVisible")});
            this.textBox61.Name = "textBox61";
            this.textBox61.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.1433359384536743D), Telerik.Reporting.Drawing.Unit.Inch(0.19999998807907104D));
            this.textBox61.Style.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(243)))), ((int)(((byte)(227)))));
            this.textBox61.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Double;
            this.textBox61.Style.BorderStyle.Left = Telerik.Reporting.Drawing.BorderType.Double;
            this.textBox61.Style.BorderStyle.Right = Telerik.Reporting.Drawing.BorderType.Double;
            this.textBox61.Style.BorderStyle.Top = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox61.Style.Font.Bold = false;
            this.textBox61.Style.Font.Name = "Calibri";
            this.textBox61.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(10D);
            this.textBox61.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox61.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox61.Value = "=Fields.Compressor3.Name";
            //
            // textBox22
            //
            this.textBox22.Bindings.AddRange(new Telerik.Reporting.Binding[] {
            new Telerik.Reporting.Binding("Visible", "=Fields.Compressor3.IsVisible")});
            this.textBox22.Name = "textBox22";
            this.textBox22.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.1433361768722534D), Telerik.Reporting.Drawing.Unit.Inch(0.7917455434799194D));
            this.textBox22.Style.BackgroundColor = System.Drawing.Color.White;
            this.textBox22.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox22.Style.BorderStyle.Left = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox22.Style.BorderStyle.Right = Telerik.Reporting.Drawing.BorderType.Double;
            this.textBox22.Style.BorderStyle.Top = Telerik.Reporting.Drawing.BorderType.Double;
            this.textBox22.Style.Font.Bold = false;
            this.textBox22.Style.Font.Name = "Calibri";
            this.textBox22.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(10D);
            this.textBox22.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox22.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox22.Value = "=Fields.Compressor3.FullLoadPackagePower";
            //
            // textBox15
            //
            this.textBox15.Bindings.AddRange(new Telerik.Reporting.Binding[] {
            new Telerik.Reporting.Binding("Visible", "=Fields.Compressor3.IsVisible")});
            this.textBox15.Name = "textBox15";
            this.textBox15.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.1433361768722534D), Telerik.Reporting.Drawing.Unit.Inch(0.28301888704299927D));
            this.textBox15.Style.BackgroundColor = System.Drawing.Color.White;
            this.textBox15.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Double;
            this.textBox15.Style.BorderStyle.Left = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox15.Style.BorderStyle.Right = Telerik.Reporting.Drawing.BorderType.Double;
            this.textBox15.Style.BorderStyle.Top = Telerik.Reporting.Drawing.BorderType.Double;
            this.textBox15.Style.Font.Bold = false;
            this.textBox15.Style.Font.Name = "Calibri";
            this.textBox15.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(10D);
            this.textBox15.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox15.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox15.Value = "=Fields.Compressor3.RatedFullLoadFlow";
            //
            // textBox57
            //
            this.textBox57.Bindings.AddRange(new Telerik.Reporting.Binding[] {
            new Telerik.Reporting.Binding("Visible", "=Fields.Compressor3.IsVisible")});
            this.textBox57.Name = "textBox57";
            InitializeComponentPart2();
            InitializeComponentPart3();
            InitializeComponentPart4();
            InitializeComponentPart5();
        }
    }
}
