using System;
using System.ComponentModel;
using System.Drawing;
using Telerik.Reporting;
using Telerik.Reporting.Drawing;

namespace Belranor.AirSuite.Reporting.Simulators.SystemComparisons.IndividualSystemSummaries
{
    public partial class SystemCompressorSummaryTable : Telerik.Reporting.Report
    {
        #region Designer generated code
        #region Component Designer generated code
        /// <summary>
        /// Required method for telerik Reporting designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponentPart4()
        {
            Telerik.Reporting.TableGroup tableGroup = new Telerik.Reporting.TableGroup();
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
            Telerik.Reporting.TableGroup tableGroup40 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup41 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup42 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup43 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup44 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup45 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup46 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup47 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup48 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup49 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup50 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup51 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup52 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup53 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup54 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup55 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup56 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup57 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup58 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup59 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup60 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup61 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup62 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup63 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup64 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup65 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup66 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup67 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup68 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup69 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup70 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup71 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup72 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup73 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup74 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup75 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup76 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup77 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup78 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup79 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup80 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup81 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup82 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup83 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup84 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup85 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup86 = new Telerik.Reporting.TableGroup();
            tableGroup6.Name = "group7";
            tableGroup6.ReportItem = this.textBox23;
            tableGroup5.ChildGroups.Add(tableGroup6);
            tableGroup5.Name = "group31";
            tableGroup5.ReportItem = this.textBox43;
            tableGroup4.ChildGroups.Add(tableGroup5);
            tableGroup4.Name = "group50";
            tableGroup4.ReportItem = this.textBox53;
            tableGroup3.ChildGroups.Add(tableGroup4);
            tableGroup3.Name = "group12";
            tableGroup3.ReportItem = this.textBox2;
            tableGroup2.ChildGroups.Add(tableGroup3);
            tableGroup2.Name = "group52";
            tableGroup2.ReportItem = this.textBox40;
            tableGroup1.ChildGroups.Add(tableGroup2);
            tableGroup1.Name = "group62";
            tableGroup1.ReportItem = this.textBox55;
            tableGroup.ChildGroups.Add(tableGroup1);
            tableGroup.Name = "group4";
            tableGroup.ReportItem = this.textBox65;
            tableGroup8.ChildGroups.Add(tableGroup);
            tableGroup8.Name = "group34";
            tableGroup8.ReportItem = this.textBox4;
            tableGroup7.ChildGroups.Add(tableGroup8);
            tableGroup7.Name = "group3";
            tableGroup7.ReportItem = this.textBox27;
            tableGroup9.ChildGroups.Add(tableGroup7);
            tableGroup9.Name = "group";
            tableGroup9.ReportItem = this.textBox1;
            tableGroup12.Name = "group6";
            tableGroup11.ChildGroups.Add(tableGroup12);
            tableGroup11.Name = "group8";
            tableGroup11.ReportItem = this.textBox29;
            tableGroup10.ChildGroups.Add(tableGroup11);
            tableGroup10.Name = "group32";
            tableGroup10.ReportItem = this.textBox44;
            tableGroup16.ChildGroups.Add(tableGroup10);
            tableGroup16.Name = "group58";
            tableGroup16.ReportItem = this.textBox73;
            tableGroup15.ChildGroups.Add(tableGroup16);
            tableGroup15.Name = "group25";
            tableGroup15.ReportItem = this.textBox46;
            tableGroup14.ChildGroups.Add(tableGroup15);
            tableGroup14.Name = "group53";
            tableGroup14.ReportItem = this.textBox60;
            tableGroup19.ChildGroups.Add(tableGroup14);
            tableGroup19.Name = "group63";
            tableGroup19.ReportItem = this.textBox66;
            tableGroup18.ChildGroups.Add(tableGroup19);
            tableGroup18.Name = "group16";
            tableGroup18.ReportItem = this.textBox5;
            tableGroup17.ChildGroups.Add(tableGroup18);
            tableGroup17.Name = "group35";
            tableGroup17.ReportItem = this.textBox28;
            tableGroup13.ChildGroups.Add(tableGroup17);
            tableGroup13.Name = "group13";
            tableGroup13.ReportItem = this.textBox75;
            tableGroup20.ChildGroups.Add(tableGroup13);
            tableGroup20.Name = "group23";
            tableGroup20.ReportItem = this.textBox3;
            tableGroup35.Name = "tableGroup2";
            tableGroup34.ChildGroups.Add(tableGroup35);
            tableGroup34.Name = "group10";
            tableGroup34.ReportItem = this.textBox32;
            tableGroup33.ChildGroups.Add(tableGroup34);
            tableGroup33.Name = "group40";
            tableGroup33.ReportItem = this.textBox56;
            tableGroup32.ChildGroups.Add(tableGroup33);
            tableGroup32.Name = "group59";
            tableGroup32.ReportItem = this.textBox51;
            tableGroup31.ChildGroups.Add(tableGroup32);
            tableGroup31.Name = "group44";
            tableGroup31.ReportItem = this.textBox50;
            tableGroup30.ChildGroups.Add(tableGroup31);
            tableGroup30.Name = "group54";
            tableGroup30.ReportItem = this.textBox10;
            tableGroup29.ChildGroups.Add(tableGroup30);
            tableGroup29.Name = "group64";
            tableGroup29.ReportItem = this.textBox70;
            tableGroup28.ChildGroups.Add(tableGroup29);
            tableGroup28.Name = "group26";
            tableGroup28.ReportItem = this.textBox14;
            tableGroup27.ChildGroups.Add(tableGroup28);
            tableGroup27.Name = "group36";
            tableGroup27.ReportItem = this.textBox41;
            tableGroup26.ChildGroups.Add(tableGroup27);
            tableGroup26.Name = "group14";
            tableGroup26.ReportItem = this.textBox77;
            tableGroup25.ChildGroups.Add(tableGroup26);
            tableGroup25.Name = "group72";
            tableGroup25.ReportItem = this.textBox19;
            tableGroup42.Name = "group2";
            tableGroup41.ChildGroups.Add(tableGroup42);
            tableGroup41.Name = "group19";
            tableGroup41.ReportItem = this.textBox33;
            tableGroup40.ChildGroups.Add(tableGroup41);
            tableGroup40.Name = "group41";
            tableGroup40.ReportItem = this.textBox47;
            tableGroup39.ChildGroups.Add(tableGroup40);
            tableGroup39.Name = "group60";
            tableGroup39.ReportItem = this.textBox61;
            tableGroup38.ChildGroups.Add(tableGroup39);
            tableGroup38.Name = "group45";
            tableGroup38.ReportItem = this.textBox22;
            tableGroup37.ChildGroups.Add(tableGroup38);
            tableGroup37.Name = "group55";
            tableGroup37.ReportItem = this.textBox15;
            tableGroup36.ChildGroups.Add(tableGroup37);
            tableGroup36.Name = "group65";
            tableGroup36.ReportItem = this.textBox57;
            tableGroup45.ChildGroups.Add(tableGroup36);
            tableGroup45.Name = "group27";
            tableGroup45.ReportItem = this.textBox67;
            tableGroup44.ChildGroups.Add(tableGroup45);
            tableGroup44.Name = "group37";
            tableGroup44.ReportItem = this.textBox6;
            tableGroup43.ChildGroups.Add(tableGroup44);
            tableGroup43.Name = "group15";
            tableGroup43.ReportItem = this.textBox30;
            tableGroup46.ChildGroups.Add(tableGroup43);
            tableGroup46.Name = "group73";
            tableGroup46.ReportItem = this.textBox82;
            tableGroup51.Name = "group11";
            tableGroup50.ChildGroups.Add(tableGroup51);
            tableGroup50.Name = "group20";
            tableGroup50.ReportItem = this.textBox34;
            tableGroup49.ChildGroups.Add(tableGroup50);
            tableGroup49.Name = "group42";
            tableGroup49.ReportItem = this.textBox48;
            tableGroup48.ChildGroups.Add(tableGroup49);
            tableGroup48.Name = "group68";
            tableGroup48.ReportItem = this.textBox62;
            tableGroup47.ChildGroups.Add(tableGroup48);
            tableGroup47.Name = "group46";
            tableGroup47.ReportItem = this.textBox25;
            tableGroup24.ChildGroups.Add(tableGroup47);
            tableGroup24.Name = "group56";
            tableGroup24.ReportItem = this.textBox18;
            tableGroup23.ChildGroups.Add(tableGroup24);
            tableGroup23.Name = "group66";
            tableGroup23.ReportItem = this.textBox58;
            tableGroup22.ChildGroups.Add(tableGroup23);
            tableGroup22.Name = "group28";
            tableGroup22.ReportItem = this.textBox68;
            tableGroup21.ChildGroups.Add(tableGroup22);
            tableGroup21.Name = "group38";
            tableGroup21.ReportItem = this.textBox12;
            tableGroup73.ChildGroups.Add(tableGroup21);
            tableGroup73.Name = "group17";
            tableGroup73.ReportItem = this.textBox38;
            tableGroup72.ChildGroups.Add(tableGroup73);
            tableGroup72.Name = "group24";
            tableGroup72.ReportItem = this.textBox76;
            tableGroup57.Name = "group5";
            tableGroup56.ChildGroups.Add(tableGroup57);
            tableGroup56.Name = "group21";
            tableGroup56.ReportItem = this.textBox35;
            tableGroup55.ChildGroups.Add(tableGroup56);
            tableGroup55.Name = "group48";
            tableGroup55.ReportItem = this.textBox49;
            tableGroup54.ChildGroups.Add(tableGroup55);
            tableGroup54.Name = "group69";
            tableGroup54.ReportItem = this.textBox63;
            tableGroup53.ChildGroups.Add(tableGroup54);
            tableGroup53.Name = "group47";
            tableGroup53.ReportItem = this.textBox31;
            tableGroup52.ChildGroups.Add(tableGroup53);
            tableGroup52.Name = "group57";
            tableGroup52.ReportItem = this.textBox21;
            tableGroup84.ChildGroups.Add(tableGroup52);
            tableGroup84.Name = "group67";
            tableGroup84.ReportItem = this.textBox59;
            tableGroup83.ChildGroups.Add(tableGroup84);
            tableGroup83.Name = "group29";
            tableGroup83.ReportItem = this.textBox69;
            tableGroup82.ChildGroups.Add(tableGroup83);
            tableGroup82.Name = "group39";
            tableGroup82.ReportItem = this.textBox13;
            tableGroup78.ChildGroups.Add(tableGroup82);
            tableGroup78.Name = "group18";
            tableGroup78.ReportItem = this.textBox39;
            tableGroup74.ChildGroups.Add(tableGroup78);
            tableGroup74.Name = "group74";
            tableGroup74.ReportItem = this.textBox16;
            tableGroup58.Name = "group9";
            tableGroup62.ChildGroups.Add(tableGroup58);
            tableGroup62.Name = "group70";
            tableGroup62.ReportItem = this.textBox72;
            tableGroup61.ChildGroups.Add(tableGroup62);
            tableGroup61.Name = "group51";
            tableGroup61.ReportItem = this.textBox36;
            tableGroup60.ChildGroups.Add(tableGroup61);
            tableGroup60.Name = "group61";
            tableGroup60.ReportItem = this.textBox54;
            tableGroup59.ChildGroups.Add(tableGroup60);
            tableGroup59.Name = "group71";
            tableGroup59.ReportItem = this.textBox64;
            tableGroup63.ChildGroups.Add(tableGroup59);
            tableGroup63.Name = "group33";
            tableGroup63.ReportItem = this.textBox74;
            tableGroup75.ChildGroups.Add(tableGroup63);
            tableGroup75.Name = "group43";
            tableGroup75.ReportItem = this.textBox24;
            tableGroup77.ChildGroups.Add(tableGroup75);
            tableGroup77.Name = "group22";
            tableGroup77.ReportItem = this.textBox45;
            tableGroup76.ChildGroups.Add(tableGroup77);
            tableGroup76.Name = "group78";
            tableGroup76.ReportItem = this.textBox81;
            this.table1.ColumnGroups.Add(tableGroup9);
            this.table1.ColumnGroups.Add(tableGroup20);
            this.table1.ColumnGroups.Add(tableGroup25);
            this.table1.ColumnGroups.Add(tableGroup46);
            this.table1.ColumnGroups.Add(tableGroup72);
            this.table1.ColumnGroups.Add(tableGroup74);
            this.table1.ColumnGroups.Add(tableGroup76);
            this.table1.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.textBox7,
            this.textBox85,
            this.textBox86,
            this.textBox87,
            this.textBox88,
            this.textBox89,
            this.textBox26,
            this.textBox1,
            this.textBox27,
            this.textBox4,
            this.textBox65,
            this.textBox55,
            this.textBox40,
            this.textBox2,
            this.textBox53,
            this.textBox43,
            this.textBox23,
            this.textBox3,
            this.textBox75,
            this.textBox28,
            this.textBox5,
            this.textBox66,
            this.textBox60,
            this.textBox46,
            this.textBox73,
            this.textBox44,
            this.textBox29,
            this.textBox19,
            this.textBox77,
            this.textBox41,
            this.textBox14,
            this.textBox70,
            this.textBox10,
            this.textBox50,
            this.textBox51,
            this.textBox56,
            this.textBox32,
            this.textBox82,
            this.textBox30,
            this.textBox6,
            this.textBox67,
            this.textBox57,
            this.textBox15,
            this.textBox22,
            this.textBox61,
            this.textBox47,
            this.textBox33,
            this.textBox76,
            this.textBox38,
            this.textBox12,
            this.textBox68,
            this.textBox58,
            this.textBox18,
            this.textBox25,
            this.textBox62,
            this.textBox48,
            this.textBox34,
            this.textBox16,
            this.textBox39,
            this.textBox13,
            this.textBox69,
            this.textBox59,
            this.textBox21,
            this.textBox31,
            this.textBox63,
            this.textBox49,
            this.textBox35,
            this.textBox81,
            this.textBox45,
            this.textBox24,
            this.textBox74,
            this.textBox64,
            this.textBox54,
            this.textBox36,
            this.textBox72});
            this.table1.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(-2.2075794525733272E-09D), Telerik.Reporting.Drawing.Unit.Inch(0.5999999046325684D));
            this.table1.Name = "table1";
            tableGroup86.Name = "group49";
            tableGroup85.ChildGroups.Add(tableGroup86);
            tableGroup85.Groupings.Add(new Telerik.Reporting.Grouping(null));
            tableGroup85.Name = "detailTableGroup";
            this.table1.RowGroups.Add(tableGroup85);
            this.table1.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(7.479155540466309D), Telerik.Reporting.Drawing.Unit.Inch(3.133615732192993D));
            // 
            // textBox85
            // 
            this.textBox85.Name = "textBox85";
            this.textBox85.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.0001835823059082D), Telerik.Reporting.Drawing.Unit.Inch(0.10000000149011612D));
            this.textBox85.Style.BackgroundColor = System.Drawing.Color.White;
            this.textBox85.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox85.Style.BorderStyle.Left = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox85.Style.BorderStyle.Right = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox85.Style.BorderStyle.Top = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox85.Style.Font.Name = "Calibri";
            this.textBox85.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox85.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox85.Style.Visible = false;
            this.textBox85.StyleName = "";
            // 
            // textBox86
            // 
            this.textBox86.Name = "textBox86";
            this.textBox86.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.9583358764648438D), Telerik.Reporting.Drawing.Unit.Inch(0.10000000149011612D));
            this.textBox86.Style.BackgroundColor = System.Drawing.Color.White;
            this.textBox86.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox86.Style.BorderStyle.Left = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox86.Style.BorderStyle.Right = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox86.Style.BorderStyle.Top = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox86.Style.Font.Name = "Calibri";
            this.textBox86.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox86.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox86.Style.Visible = false;
            this.textBox86.StyleName = "";
            // 
            // textBox87
            // 
            this.textBox87.Name = "textBox87";
            this.textBox87.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.1433353424072266D), Telerik.Reporting.Drawing.Unit.Inch(0.10000000149011612D));
            this.textBox87.Style.BackgroundColor = System.Drawing.Color.White;
            this.textBox87.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox87.Style.BorderStyle.Left = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox87.Style.BorderStyle.Right = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox87.Style.BorderStyle.Top = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox87.Style.Font.Name = "Calibri";
            this.textBox87.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox87.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox87.Style.Visible = false;
            this.textBox87.StyleName = "";
            // 
            // textBox88
            // 
            this.textBox88.Name = "textBox88";
            this.textBox88.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.101185917854309D), Telerik.Reporting.Drawing.Unit.Inch(0.10000000149011612D));
            this.textBox88.Style.BackgroundColor = System.Drawing.Color.White;
            this.textBox88.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox88.Style.BorderStyle.Left = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox88.Style.BorderStyle.Right = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox88.Style.BorderStyle.Top = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox88.Style.Font.Name = "Calibri";
            this.textBox88.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox88.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox88.Style.Visible = false;
            this.textBox88.StyleName = "";
            // 
            // textBox89
            // 
            this.textBox89.Name = "textBox89";
            this.textBox89.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.1113132238388062D), Telerik.Reporting.Drawing.Unit.Inch(0.10000000149011612D));
            this.textBox89.Style.BackgroundColor = System.Drawing.Color.White;
            this.textBox89.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox89.Style.BorderStyle.Left = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox89.Style.BorderStyle.Right = Telerik.Reporting.Drawing.BorderType.Double;
            this.textBox89.Style.BorderStyle.Top = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox89.Style.Font.Name = "Calibri";
            this.textBox89.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox89.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox89.Style.Visible = false;
            this.textBox89.StyleName = "";
            // 
            // textBox7
            // 
            this.textBox7.Name = "textBox7";
            this.textBox7.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.064801812171936D), Telerik.Reporting.Drawing.Unit.Inch(0.10000000149011612D));
            this.textBox7.Style.BackgroundColor = System.Drawing.Color.White;
            this.textBox7.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox7.Style.BorderStyle.Left = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox7.Style.BorderStyle.Right = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox7.Style.BorderStyle.Top = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox7.Style.Font.Name = "Calibri";
            this.textBox7.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox7.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox7.Style.Visible = false;
            this.textBox7.StyleName = "";
            // 
            // textBox26
            // 
            this.textBox26.Name = "textBox26";
            this.textBox26.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.0999996662139893D), Telerik.Reporting.Drawing.Unit.Inch(0.10000000149011612D));
            this.textBox26.Style.BackgroundColor = System.Drawing.Color.White;
            this.textBox26.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox26.Style.BorderStyle.Left = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox26.Style.BorderStyle.Right = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox26.Style.BorderStyle.Top = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox26.Style.Font.Name = "Calibri";
            this.textBox26.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox26.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox26.Style.Visible = false;
            this.textBox26.StyleName = "";
            this.table2.Bindings.Add(new Telerik.Reporting.Binding("DataSource", "=Fields.ShiftCompressorSummaries"));
            this.table2.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(1.0649206638336182D)));
            this.table2.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(1.000298261642456D)));
            this.table2.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(0.9584450125694275D)));
            this.table2.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(1.1434643268585205D)));
            this.table2.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(1.101310133934021D)));
            this.table2.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(1.111438512802124D)));
            this.table2.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(1.1001237630844116D)));
            this.table2.Body.Rows.Add(new Telerik.Reporting.TableBodyRow(Telerik.Reporting.Drawing.Unit.Inch(0.2826201319694519D)));
            this.table2.Body.Rows.Add(new Telerik.Reporting.TableBodyRow(Telerik.Reporting.Drawing.Unit.Inch(0.19905425608158112D)));
            this.table2.Body.Rows.Add(new Telerik.Reporting.TableBodyRow(Telerik.Reporting.Drawing.Unit.Inch(0.19905425608158112D)));
            this.table2.Body.SetCellContent(2, 0, this.textBox9);
            this.table2.Body.SetCellContent(2, 1, this.textBox11);
            this.table2.Body.SetCellContent(2, 2, this.textBox17);
            this.table2.Body.SetCellContent(2, 5, this.textBox92);
            this.table2.Body.SetCellContent(1, 0, this.textBox94);
            this.table2.Body.SetCellContent(1, 1, this.textBox95);
            this.table2.Body.SetCellContent(1, 2, this.textBox96);
            this.table2.Body.SetCellContent(1, 5, this.textBox99);
            this.table2.Body.SetCellContent(0, 0, this.textBox101, 1, 6);
            this.table2.Body.SetCellContent(1, 3, this.textBox37);
            this.table2.Body.SetCellContent(1, 4, this.textBox42);
            this.table2.Body.SetCellContent(2, 3, this.textBox71);
            this.table2.Body.SetCellContent(2, 4, this.textBox20);
            this.table2.Body.SetCellContent(0, 6, this.textBox8, 3, 1);
            tableGroup64.Name = "group7";
            tableGroup65.Name = "group6";
            tableGroup66.Name = "tableGroup2";
            tableGroup67.Name = "group2";
            tableGroup68.Name = "group11";
            tableGroup69.Name = "group5";
            tableGroup70.Name = "group9";
            this.table2.ColumnGroups.Add(tableGroup64);
            this.table2.ColumnGroups.Add(tableGroup65);
            this.table2.ColumnGroups.Add(tableGroup66);
            this.table2.ColumnGroups.Add(tableGroup67);
            this.table2.ColumnGroups.Add(tableGroup68);
            this.table2.ColumnGroups.Add(tableGroup69);
            this.table2.ColumnGroups.Add(tableGroup70);
            this.table2.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.textBox101,
            this.textBox8,
            this.textBox94,
            this.textBox95,
            this.textBox96,
            this.textBox37,
            this.textBox42,
            this.textBox99,
            this.textBox9,
            this.textBox11,
            this.textBox17,
            this.textBox71,
            this.textBox20,
            this.textBox92});
            this.table2.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0D), Telerik.Reporting.Drawing.Unit.Inch(3.7400002479553223D));
            this.table2.Name = "table2";
            tableGroup79.Name = "group1";
            tableGroup80.Name = "group49";
            tableGroup81.Name = "group30";
            tableGroup71.ChildGroups.Add(tableGroup79);
            tableGroup71.ChildGroups.Add(tableGroup80);
            tableGroup71.ChildGroups.Add(tableGroup81);
            tableGroup71.Groupings.Add(new Telerik.Reporting.Grouping(null));
            tableGroup71.Name = "detailTableGroup";
            this.table2.RowGroups.Add(tableGroup71);
            this.table2.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(7.480000972747803D), Telerik.Reporting.Drawing.Unit.Inch(0.6807286739349365D));
            this.table2.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Dashed;
            // 
            // textBox9
            // 
            this.textBox9.Name = "textBox9";
            this.textBox9.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.0649210214614868D), Telerik.Reporting.Drawing.Unit.Inch(0.19905425608158112D));
            this.textBox9.Style.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(236)))), ((int)(((byte)(236)))));
            this.textBox9.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Double;
            this.textBox9.Style.BorderStyle.Left = Telerik.Reporting.Drawing.BorderType.Double;
            this.textBox9.Style.BorderStyle.Right = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox9.Style.BorderStyle.Top = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox9.Style.Font.Name = "Calibri";
            this.textBox9.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox9.StyleName = "";
            this.textBox9.Value = "=Fields.Hours";
            // 
            // textBox11
            // 
            this.textBox11.Format = "{0:C0}";
            this.textBox11.Name = "textBox11";
            this.textBox11.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.000298261642456D), Telerik.Reporting.Drawing.Unit.Inch(0.19905425608158112D));
            this.textBox11.Style.BackgroundColor = System.Drawing.Color.White;
            this.textBox11.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Double;
            this.textBox11.Style.BorderStyle.Left = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox11.Style.BorderStyle.Right = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox11.Style.BorderStyle.Top = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox11.Style.Font.Name = "Calibri";
            this.textBox11.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox11.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox11.StyleName = "";
            this.textBox11.Value = "=Fields.Compressor1Cost";
            this.textBox17.Bindings.Add(new Telerik.Reporting.Binding("Visible", "=Fields.Compressor2IsVisible"));
            this.textBox17.CanGrow = false;
            this.textBox17.CanShrink = true;
            this.textBox17.Format = "{0:C0}";
            this.textBox17.Name = "textBox17";
            this.textBox17.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.9584450125694275D), Telerik.Reporting.Drawing.Unit.Inch(0.19905425608158112D));
            this.textBox17.Style.BackgroundColor = System.Drawing.Color.White;
            this.textBox17.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Double;
            this.textBox17.Style.BorderStyle.Left = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox17.Style.BorderStyle.Right = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox17.Style.BorderStyle.Top = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox17.Style.Font.Name = "Calibri";
            this.textBox17.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox17.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox17.StyleName = "";
            this.textBox17.Value = "=Fields.Compressor2Cost";
            this.textBox92.Bindings.Add(new Telerik.Reporting.Binding("Visible", "=Fields.Compressor5IsVisible"));
            this.textBox92.CanGrow = false;
            this.textBox92.CanShrink = true;
            this.textBox92.Format = "{0:C0}";
            this.textBox92.Name = "textBox92";
            this.textBox92.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.1114386320114136D), Telerik.Reporting.Drawing.Unit.Inch(0.19905425608158112D));
            this.textBox92.Style.BackgroundColor = System.Drawing.Color.White;
            this.textBox92.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Double;
            this.textBox92.Style.BorderStyle.Left = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox92.Style.BorderStyle.Right = Telerik.Reporting.Drawing.BorderType.Double;
            this.textBox92.Style.BorderStyle.Top = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox92.Style.Font.Name = "Calibri";
            this.textBox92.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox92.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox92.StyleName = "";
            this.textBox92.Value = "=Fields.Compressor5Cost";
            // 
            // textBox94
            // 
            this.textBox94.Name = "textBox94";
            this.textBox94.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.0649210214614868D), Telerik.Reporting.Drawing.Unit.Inch(0.19905425608158112D));
            this.textBox94.Style.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(236)))), ((int)(((byte)(236)))));
            this.textBox94.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox94.Style.BorderStyle.Left = Telerik.Reporting.Drawing.BorderType.Double;
            this.textBox94.Style.BorderStyle.Right = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox94.Style.BorderStyle.Top = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox94.Style.Font.Name = "Calibri";
            this.textBox94.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox94.StyleName = "";
            this.textBox94.Value = "=Fields.Flow";
            // 
            // textBox95
            // 
            this.textBox95.Name = "textBox95";
            this.textBox95.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.000298261642456D), Telerik.Reporting.Drawing.Unit.Inch(0.19905425608158112D));
            this.textBox95.Style.BackgroundColor = System.Drawing.Color.White;
            this.textBox95.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox95.Style.BorderStyle.Left = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox95.Style.BorderStyle.Right = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox95.Style.BorderStyle.Top = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox95.Style.Font.Name = "Calibri";
            this.textBox95.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox95.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox95.StyleName = "";
            this.textBox95.Value = "=Fields.Compressor1Capacity";
            this.textBox96.Bindings.Add(new Telerik.Reporting.Binding("Visible", "=Fields.Compressor2IsVisible"));
            this.textBox96.CanGrow = false;
            this.textBox96.CanShrink = true;
            this.textBox96.Name = "textBox96";
            this.textBox96.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.9584450125694275D), Telerik.Reporting.Drawing.Unit.Inch(0.19905425608158112D));
            this.textBox96.Style.BackgroundColor = System.Drawing.Color.White;
            this.textBox96.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox96.Style.BorderStyle.Left = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox96.Style.BorderStyle.Right = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox96.Style.BorderStyle.Top = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox96.Style.Font.Name = "Calibri";
            this.textBox96.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox96.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox96.StyleName = "";
            this.textBox96.Value = "=Fields.Compressor2Capacity";
            this.textBox99.Bindings.Add(new Telerik.Reporting.Binding("Visible", "=Fields.Compressor5IsVisible"));
            this.textBox99.CanGrow = false;
            this.textBox99.CanShrink = true;
            this.textBox99.Name = "textBox99";
            this.textBox99.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.1114386320114136D), Telerik.Reporting.Drawing.Unit.Inch(0.19905425608158112D));
            this.textBox99.Style.BackgroundColor = System.Drawing.Color.White;
            this.textBox99.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox99.Style.BorderStyle.Left = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox99.Style.BorderStyle.Right = Telerik.Reporting.Drawing.BorderType.Double;
            this.textBox99.Style.BorderStyle.Top = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox99.Style.Font.Name = "Calibri";
            this.textBox99.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox99.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox99.StyleName = "";
            this.textBox99.Value = "=Fields.Compressor5Capacity";
            this.textBox101.Bindings.Add(new Telerik.Reporting.Binding("Width", "=\".5in\""));
            this.textBox101.CanGrow = false;
            this.textBox101.CanShrink = true;
            this.textBox101.Name = "textBox101";
            this.textBox101.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(6.379877090454102D), Telerik.Reporting.Drawing.Unit.Inch(0.2826201319694519D));
            this.textBox101.Style.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(236)))), ((int)(((byte)(236)))));
            this.textBox101.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox101.Style.BorderStyle.Left = Telerik.Reporting.Drawing.BorderType.Double;
            this.textBox101.Style.BorderStyle.Right = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox101.Style.BorderStyle.Top = Telerik.Reporting.Drawing.BorderType.Double;
            this.textBox101.Style.Font.Name = "Calibri";
            this.textBox101.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox101.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox101.StyleName = "";
            this.textBox101.Value = "=Fields.Name";
            this.textBox37.Bindings.Add(new Telerik.Reporting.Binding("Visible", "=Fields.Compressor3IsVisible"));
            this.textBox37.CanGrow = false;
            this.textBox37.CanShrink = true;
            this.textBox37.Name = "textBox37";
            this.textBox37.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.1434643268585205D), Telerik.Reporting.Drawing.Unit.Inch(0.19905425608158112D));
            this.textBox37.Style.BackgroundColor = System.Drawing.Color.White;
            this.textBox37.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox37.Style.BorderStyle.Left = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox37.Style.BorderStyle.Right = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox37.Style.BorderStyle.Top = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox37.Style.Font.Name = "Calibri";
            this.textBox37.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox37.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox37.StyleName = "";
            this.textBox37.Value = "=Fields.Compressor3Capacity";
            this.textBox42.Bindings.Add(new Telerik.Reporting.Binding("Visible", "=Fields.Compressor4IsVisible"));
            this.textBox42.CanGrow = false;
            this.textBox42.CanShrink = true;
            this.textBox42.Name = "textBox42";
            this.textBox42.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.101310133934021D), Telerik.Reporting.Drawing.Unit.Inch(0.19905425608158112D));
            this.textBox42.Style.BackgroundColor = System.Drawing.Color.White;
            this.textBox42.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox42.Style.BorderStyle.Left = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox42.Style.BorderStyle.Right = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox42.Style.BorderStyle.Top = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox42.Style.Font.Name = "Calibri";
            this.textBox42.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox42.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox42.StyleName = "";
            this.textBox42.Value = "=Fields.Compressor4Capacity";
            this.textBox71.Bindings.Add(new Telerik.Reporting.Binding("Visible", "=Fields.Compressor3IsVisible"));
            this.textBox71.CanGrow = false;
            this.textBox71.CanShrink = true;
            this.textBox71.Format = "{0:C0}";
            this.textBox71.Name = "textBox71";
            this.textBox71.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.1434643268585205D), Telerik.Reporting.Drawing.Unit.Inch(0.19905425608158112D));
            this.textBox71.Style.BackgroundColor = System.Drawing.Color.White;
            this.textBox71.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Double;
            this.textBox71.Style.BorderStyle.Left = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox71.Style.BorderStyle.Right = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox71.Style.BorderStyle.Top = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox71.Style.Font.Name = "Calibri";
            this.textBox71.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox71.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox71.StyleName = "";
            this.textBox71.Value = "=Fields.Compressor3Cost";
            this.textBox20.Bindings.Add(new Telerik.Reporting.Binding("Visible", "=Fields.Compressor4IsVisible"));
            this.textBox20.CanGrow = false;
            this.textBox20.CanShrink = true;
            this.textBox20.Format = "{0:C0}";
            this.textBox20.Name = "textBox20";
        }
        #endregion

        #endregion
    }
}
