namespace Belranor.AirSuite.Reporting.Simulators.SystemComparisons.IndividualSystemSummaries
{
    /// <summary>
    /// Summary report for Individual System Summaries. 
    /// This is a report in the system comparison report set but is broken 
    /// out to its own file for readability. 
    /// </summary>
    public partial class SystemCompressorSummaryTable : Telerik.Reporting.Report
    {       
        /// <summary>
        /// Designer generated function
        /// </summary>
        private void InitializeComponentPart5()
        {
            Telerik.Reporting.TableGroup tableGroup1 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup2 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup3 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup4 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup5 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup6 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup7 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup8 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup9 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup10 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup11 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup12 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup13 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup14 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup15 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup16 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup17 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup18 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup19 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup20 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup21 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup22 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup23 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup24 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup25 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup26 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup27 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup28 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup29 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup30 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup31 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup32 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup33 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup34 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup35 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup36 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup37 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup38 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup39 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.Drawing.StyleRule styleRule5 = new Telerik.Reporting.Drawing.StyleRule();
            this.textBox20.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.101310133934021D), Telerik.Reporting.Drawing.Unit.Inch(0.19905425608158112D));
            this.textBox20.Style.BackgroundColor = System.Drawing.Color.White;
            this.textBox20.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Double;
            this.textBox20.Style.BorderStyle.Left = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox20.Style.BorderStyle.Right = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox20.Style.BorderStyle.Top = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox20.Style.Font.Name = "Calibri";
            this.textBox20.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox20.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox20.StyleName = "";
            this.textBox20.Value = "=Fields.Compressor4Cost";
            this.textBox8.CanGrow = false;
            this.textBox8.CanShrink = true;
            this.textBox8.Format = "{0:C0}";
            this.textBox8.Name = "textBox8";
            this.textBox8.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.1001237630844116D), Telerik.Reporting.Drawing.Unit.Inch(0.6807286739349365D));
            this.textBox8.Style.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(243)))), ((int)(((byte)(227)))));
            this.textBox8.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Double;
            this.textBox8.Style.BorderStyle.Left = Telerik.Reporting.Drawing.BorderType.Double;
            this.textBox8.Style.BorderStyle.Right = Telerik.Reporting.Drawing.BorderType.Double;
            this.textBox8.Style.BorderStyle.Top = Telerik.Reporting.Drawing.BorderType.Double;
            this.textBox8.Style.Font.Name = "Calibri";
            this.textBox8.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox8.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox8.StyleName = "";
            this.textBox8.Value = "=Fields.TotalShiftCost";
            // 
            // table3
            // 
            this.table3.Bindings.Add(new Telerik.Reporting.Binding("DataSource", "=Fields.CompressorSummaries"));
            this.table3.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(1.0648020505905151D)));
            this.table3.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(1.0001837015151978D)));
            this.table3.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(0.9583358764648438D)));
            this.table3.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(1.1433351039886475D)));
            this.table3.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(1.1011860370635986D)));
            this.table3.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(1.1113131046295166D)));
            this.table3.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(1.0999996662139893D)));
            this.table3.Body.Rows.Add(new Telerik.Reporting.TableBodyRow(Telerik.Reporting.Drawing.Unit.Inch(0.10000003129243851D)));
            this.table3.Body.SetCellContent(0, 1, this.textBox78);
            this.table3.Body.SetCellContent(0, 2, this.textBox79);
            this.table3.Body.SetCellContent(0, 3, this.textBox80);
            this.table3.Body.SetCellContent(0, 4, this.textBox83);
            this.table3.Body.SetCellContent(0, 5, this.textBox84);
            this.table3.Body.SetCellContent(0, 0, this.textBox90);
            this.table3.Body.SetCellContent(0, 6, this.textBox91);
            tableGroup5.Name = "group7";
            tableGroup4.ChildGroups.Add(tableGroup5);
            tableGroup4.Name = "group50";
            tableGroup4.ReportItem = this.textBox98;
            tableGroup3.ChildGroups.Add(tableGroup4);
            tableGroup3.Name = "group34";
            tableGroup3.ReportItem = this.textBox105;
            tableGroup2.ChildGroups.Add(tableGroup3);
            tableGroup2.Name = "group3";
            tableGroup2.ReportItem = this.textBox106;
            tableGroup1.ChildGroups.Add(tableGroup2);
            tableGroup1.Name = "group";
            tableGroup1.ReportItem = this.textBox107;
            tableGroup10.Name = "group6";
            tableGroup9.ChildGroups.Add(tableGroup10);
            tableGroup9.Name = "group58";
            tableGroup9.ReportItem = this.textBox110;
            tableGroup8.ChildGroups.Add(tableGroup9);
            tableGroup8.Name = "group35";
            tableGroup8.ReportItem = this.textBox115;
            tableGroup7.ChildGroups.Add(tableGroup8);
            tableGroup7.Name = "group13";
            tableGroup7.ReportItem = this.textBox116;
            tableGroup6.ChildGroups.Add(tableGroup7);
            tableGroup6.Name = "group23";
            tableGroup6.ReportItem = this.textBox117;
            tableGroup15.Name = "tableGroup2";
            tableGroup14.ChildGroups.Add(tableGroup15);
            tableGroup14.Name = "group59";
            tableGroup14.ReportItem = this.textBox120;
            tableGroup13.ChildGroups.Add(tableGroup14);
            tableGroup13.Name = "group36";
            tableGroup13.ReportItem = this.textBox125;
            tableGroup12.ChildGroups.Add(tableGroup13);
            tableGroup12.Name = "group14";
            tableGroup12.ReportItem = this.textBox126;
            tableGroup11.ChildGroups.Add(tableGroup12);
            tableGroup11.Name = "group72";
            tableGroup11.ReportItem = this.textBox127;
            tableGroup20.Name = "group2";
            tableGroup19.ChildGroups.Add(tableGroup20);
            tableGroup19.Name = "group60";
            tableGroup19.ReportItem = this.textBox130;
            tableGroup18.ChildGroups.Add(tableGroup19);
            tableGroup18.Name = "group37";
            tableGroup18.ReportItem = this.textBox135;
            tableGroup17.ChildGroups.Add(tableGroup18);
            tableGroup17.Name = "group15";
            tableGroup17.ReportItem = this.textBox136;
            tableGroup16.ChildGroups.Add(tableGroup17);
            tableGroup16.Name = "group73";
            tableGroup16.ReportItem = this.textBox137;
            tableGroup25.Name = "group11";
            tableGroup24.ChildGroups.Add(tableGroup25);
            tableGroup24.Name = "group68";
            tableGroup24.ReportItem = this.textBox140;
            tableGroup23.ChildGroups.Add(tableGroup24);
            tableGroup23.Name = "group38";
            tableGroup23.ReportItem = this.textBox145;
            tableGroup22.ChildGroups.Add(tableGroup23);
            tableGroup22.Name = "group17";
            tableGroup22.ReportItem = this.textBox146;
            tableGroup21.ChildGroups.Add(tableGroup22);
            tableGroup21.Name = "group24";
            tableGroup21.ReportItem = this.textBox147;
            tableGroup30.Name = "group5";
            tableGroup29.ChildGroups.Add(tableGroup30);
            tableGroup29.Name = "group69";
            tableGroup29.ReportItem = this.textBox150;
            tableGroup28.ChildGroups.Add(tableGroup29);
            tableGroup28.Name = "group39";
            tableGroup28.ReportItem = this.textBox155;
            tableGroup27.ChildGroups.Add(tableGroup28);
            tableGroup27.Name = "group18";
            tableGroup27.ReportItem = this.textBox156;
            tableGroup26.ChildGroups.Add(tableGroup27);
            tableGroup26.Name = "group74";
            tableGroup26.ReportItem = this.textBox157;
            tableGroup35.Name = "group9";
            tableGroup34.ChildGroups.Add(tableGroup35);
            tableGroup34.Name = "group70";
            tableGroup34.ReportItem = this.textBox158;
            tableGroup33.ChildGroups.Add(tableGroup34);
            tableGroup33.Name = "group43";
            tableGroup33.ReportItem = this.textBox163;
            tableGroup32.ChildGroups.Add(tableGroup33);
            tableGroup32.Name = "group22";
            tableGroup32.ReportItem = this.textBox164;
            tableGroup31.ChildGroups.Add(tableGroup32);
            tableGroup31.Name = "group78";
            tableGroup31.ReportItem = this.textBox165;
            this.table3.ColumnGroups.Add(tableGroup1);
            this.table3.ColumnGroups.Add(tableGroup6);
            this.table3.ColumnGroups.Add(tableGroup11);
            this.table3.ColumnGroups.Add(tableGroup16);
            this.table3.ColumnGroups.Add(tableGroup21);
            this.table3.ColumnGroups.Add(tableGroup26);
            this.table3.ColumnGroups.Add(tableGroup31);
            this.table3.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.textBox90,
            this.textBox78,
            this.textBox79,
            this.textBox80,
            this.textBox83,
            this.textBox84,
            this.textBox91,
            this.textBox107,
            this.textBox106,
            this.textBox105,
            this.textBox98,
            this.textBox117,
            this.textBox116,
            this.textBox115,
            this.textBox110,
            this.textBox127,
            this.textBox126,
            this.textBox125,
            this.textBox120,
            this.textBox137,
            this.textBox136,
            this.textBox135,
            this.textBox130,
            this.textBox147,
            this.textBox146,
            this.textBox145,
            this.textBox140,
            this.textBox157,
            this.textBox156,
            this.textBox155,
            this.textBox150,
            this.textBox165,
            this.textBox164,
            this.textBox163,
            this.textBox158});
            this.table3.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0D), Telerik.Reporting.Drawing.Unit.Inch(4.430000305175781D));
            this.table3.Name = "table3";
            tableGroup37.Name = "group49";
            tableGroup36.ChildGroups.Add(tableGroup37);
            tableGroup36.Groupings.Add(new Telerik.Reporting.Grouping(null));
            tableGroup36.Name = "detailTableGroup";
            this.table3.RowGroups.Add(tableGroup36);
            this.table3.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(7.479155540466309D), Telerik.Reporting.Drawing.Unit.Inch(1.092813491821289D));
            this.textBox78.Name = "textBox78";
            this.textBox78.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.0001835823059082D), Telerik.Reporting.Drawing.Unit.Inch(0.10000000149011612D));
            this.textBox78.Style.BackgroundColor = System.Drawing.Color.White;
            this.textBox78.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox78.Style.BorderStyle.Left = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox78.Style.BorderStyle.Right = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox78.Style.BorderStyle.Top = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox78.Style.Font.Name = "Calibri";
            this.textBox78.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox78.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox78.Style.Visible = false;
            this.textBox78.StyleName = "";
            // 
            // textBox79
            // 
            this.textBox79.Name = "textBox79";
            this.textBox79.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.95833587646484375D), Telerik.Reporting.Drawing.Unit.Inch(0.10000000149011612D));
            this.textBox79.Style.BackgroundColor = System.Drawing.Color.White;
            this.textBox79.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox79.Style.BorderStyle.Left = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox79.Style.BorderStyle.Right = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox79.Style.BorderStyle.Top = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox79.Style.Font.Name = "Calibri";
            this.textBox79.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox79.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox79.Style.Visible = false;
            this.textBox79.StyleName = "";
            // 
            // textBox80
            // 
            this.textBox80.Name = "textBox80";
            this.textBox80.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.1433353424072266D), Telerik.Reporting.Drawing.Unit.Inch(0.10000000149011612D));
            this.textBox80.Style.BackgroundColor = System.Drawing.Color.White;
            this.textBox80.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox80.Style.BorderStyle.Left = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox80.Style.BorderStyle.Right = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox80.Style.BorderStyle.Top = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox80.Style.Font.Name = "Calibri";
            this.textBox80.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox80.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox80.Style.Visible = false;
            this.textBox80.StyleName = "";
            // 
            // textBox83
            // 
            this.textBox83.Name = "textBox83";
            this.textBox83.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.101185917854309D), Telerik.Reporting.Drawing.Unit.Inch(0.10000000149011612D));
            this.textBox83.Style.BackgroundColor = System.Drawing.Color.White;
            this.textBox83.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox83.Style.BorderStyle.Left = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox83.Style.BorderStyle.Right = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox83.Style.BorderStyle.Top = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox83.Style.Font.Name = "Calibri";
            this.textBox83.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox83.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox83.Style.Visible = false;
            this.textBox83.StyleName = "";
            // 
            // textBox84
            // 
            this.textBox84.Name = "textBox84";
            this.textBox84.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.1113132238388062D), Telerik.Reporting.Drawing.Unit.Inch(0.10000000149011612D));
            this.textBox84.Style.BackgroundColor = System.Drawing.Color.White;
            this.textBox84.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox84.Style.BorderStyle.Left = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox84.Style.BorderStyle.Right = Telerik.Reporting.Drawing.BorderType.Double;
            this.textBox84.Style.BorderStyle.Top = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox84.Style.Font.Name = "Calibri";
            this.textBox84.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox84.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox84.Style.Visible = false;
            this.textBox84.StyleName = "";
            // 
            // textBox90
            // 
            this.textBox90.Name = "textBox90";
            this.textBox90.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.064801812171936D), Telerik.Reporting.Drawing.Unit.Inch(0.10000000149011612D));
            this.textBox90.Style.BackgroundColor = System.Drawing.Color.White;
            this.textBox90.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox90.Style.BorderStyle.Left = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox90.Style.BorderStyle.Right = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox90.Style.BorderStyle.Top = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox90.Style.Font.Name = "Calibri";
            this.textBox90.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox90.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox90.Style.Visible = false;
            this.textBox90.StyleName = "";
            // 
            // textBox91
            // 
            this.textBox91.Name = "textBox91";
            this.textBox91.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.0999996662139893D), Telerik.Reporting.Drawing.Unit.Inch(0.10000000149011612D));
            this.textBox91.Style.BackgroundColor = System.Drawing.Color.White;
            this.textBox91.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox91.Style.BorderStyle.Left = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox91.Style.BorderStyle.Right = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox91.Style.BorderStyle.Top = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox91.Style.Font.Name = "Calibri";
            this.textBox91.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox91.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox91.Style.Visible = false;
            this.textBox91.StyleName = "";
            // 
            // table4
            // 
            this.table4.Bindings.Add(new Telerik.Reporting.Binding("DataSource", "=Fields.CompressorSummaries"));
            this.table4.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(3.0233211517333984D)));
            this.table4.Body.Rows.Add(new Telerik.Reporting.TableBodyRow(Telerik.Reporting.Drawing.Unit.Inch(0.2999999523162842D)));
            this.table4.Body.SetCellContent(0, 0, this.textBox52);
            tableGroup38.Name = "tableGroup";
            this.table4.ColumnGroups.Add(tableGroup38);
            this.table4.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.textBox52});
            this.table4.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0D), Telerik.Reporting.Drawing.Unit.Inch(0.29992109537124634D));
            this.table4.Name = "table4";
            tableGroup39.Groupings.Add(new Telerik.Reporting.Grouping(null));
            tableGroup39.Name = "detailTableGroup1";
            this.table4.RowGroups.Add(tableGroup39);
            this.table4.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(3.0233211517333984D), Telerik.Reporting.Drawing.Unit.Inch(0.2999999523162842D));
            // 
            // textBox52
            // 
            this.textBox52.Bindings.Add(new Telerik.Reporting.Binding("Width", "=iif(Fields.CompressorCount = 5,\"6.38in\",\r\niif(Fields.CompressorCount = 4,\"5.27in\",\r\niif(Fields" +
                    ".CompressorCount = 3,\"4.175in\",\r\niif(Fields.CompressorCount = 2,\"3.035in\",\r\n\"2.0" +
                    "8in\"))))"));
            this.textBox52.Bindings.Add(new Telerik.Reporting.Binding("Style.Font.Size", "=iif(Fields.CompressorCount = 1,\"9pt\",\r\niif(Fields.CompressorCount = 2,\"14pt\",\r\n" +
                    "\"16pt\"))"));
            this.textBox52.CanGrow = false;
            this.textBox52.CanShrink = true;
            this.textBox52.Name = "textBox52";
            this.textBox52.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(3.0233211517333984D), Telerik.Reporting.Drawing.Unit.Inch(0.2999999523162842D));
            this.textBox52.Style.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(243)))), ((int)(((byte)(227)))));
            this.textBox52.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Double;
            this.textBox52.Style.BorderStyle.Left = Telerik.Reporting.Drawing.BorderType.Double;
            this.textBox52.Style.BorderStyle.Right = Telerik.Reporting.Drawing.BorderType.Double;
            this.textBox52.Style.BorderStyle.Top = Telerik.Reporting.Drawing.BorderType.Double;
            this.textBox52.Style.Font.Bold = false;
            this.textBox52.Style.Font.Name = "Calibri";
            this.textBox52.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(16D);
            this.textBox52.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox52.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox52.StyleName = "";
            this.textBox52.Value = "=Fields.SummaryHeader";
            // 
            // pageFooterSection1
            // 
            this.pageFooterSection1.Height = Telerik.Reporting.Drawing.Unit.Inch(0.7999999523162842D);
            this.pageFooterSection1.Name = "pageFooterSection1";
            this.pageFooterSection1.Style.Visible = false;
            // 
            // textBox56
            // 
            this.textBox56.Bindings.Add(new Telerik.Reporting.Binding("Visible", "=Fields.Compressor2.IsVisible"));
            this.textBox56.Name = "textBox56";
            this.textBox56.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.95833569765090942D), Telerik.Reporting.Drawing.Unit.Inch(0.19999998807907104D));
            this.textBox56.Style.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(243)))), ((int)(((byte)(227)))));
            this.textBox56.Style.Font.Name = "Calibri";
            this.textBox56.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox56.StyleName = "";
            this.textBox56.Value = "=Fields.CapacityHeader";
            // 
            // SystemCompressorSummaryTable
            // 
            this.Bindings.Add(new Telerik.Reporting.Binding("DataSource", "=ReportItem.Parent.DataObject"));
            this.DataSource = null;
            this.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.pageHeaderSection1,
            this.detail,
            this.pageFooterSection1});
            this.Name = "CompressorPerformanceSummaryTable";
            this.PageSettings.ContinuousPaper = false;
            this.PageSettings.Landscape = true;
            this.PageSettings.Margins = new Telerik.Reporting.Drawing.MarginsU(Telerik.Reporting.Drawing.Unit.Inch(0.5D), Telerik.Reporting.Drawing.Unit.Inch(0.5D), Telerik.Reporting.Drawing.Unit.Inch(0.5D), Telerik.Reporting.Drawing.Unit.Inch(0.5D));
            this.PageSettings.PaperKind = System.Drawing.Printing.PaperKind.Letter;
            styleRule5.Selectors.AddRange(new Telerik.Reporting.Drawing.ISelector[] {
            new Telerik.Reporting.Drawing.TypeSelector(typeof(Telerik.Reporting.TextItemBase)),
            new Telerik.Reporting.Drawing.TypeSelector(typeof(Telerik.Reporting.HtmlTextBox))});
            styleRule5.Style.Padding.Left = Telerik.Reporting.Drawing.Unit.Point(2D);
            styleRule5.Style.Padding.Right = Telerik.Reporting.Drawing.Unit.Point(2D);
            this.StyleSheet.AddRange(new Telerik.Reporting.Drawing.StyleRule[] {
            styleRule5});
            this.Width = Telerik.Reporting.Drawing.Unit.Inch(7.5D);
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
        }
    }
}
