// Stand-in for the Telerik Reporting library (a report renderer not served here), holding only the
// ReportProcessor and RenderingResult members that the project's ReportGenerator uses, written from that
// caller. It renders a plain document of each report's items and the rows their object data sources give,
// so that the project's report code runs end to end.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace Telerik.Reporting.Processing
{
    public class RenderingResult
    {
        public RenderingResult(string documentName, string extension, byte[] documentBytes)
        {
            DocumentName = documentName;
            Extension = extension;
            DocumentBytes = documentBytes;
        }

        public string DocumentName { get; }
        public string Extension { get; }
        public byte[] DocumentBytes { get; }
    }

    /// <summary>
    /// Writes, per report (each report of a book, each sub-report in place), its name, the values of its
    /// text boxes and one line per row that its object data sources give. "PDF" gives a PDF with one
    /// page per report; any other format the same lines as text, under the format's name.
    /// </summary>
    public class ReportProcessor
    {
        public RenderingResult RenderReport(string format, ReportSource reportSource, Hashtable deviceInfo)
        {
            var document = ((InstanceReportSource)reportSource).ReportDocument;
            var pages = document is ReportBook book
                ? book.ReportSources.Select(x => Write(GetReport(x, null))).ToList()
                : new List<List<string>> { Write(GetReport(reportSource, null)) };

            var bytes = format == "PDF"
                ? WritePdf(pages)
                : Encoding.UTF8.GetBytes(string.Join(Environment.NewLine, new[] { format }.Concat(pages.SelectMany(x => x))));

            // IMAGE is written as TIFF, under the ".tif" the caller offers for it.
            return new RenderingResult(document.DocumentName, format == "IMAGE" ? "tif" : format.ToLowerInvariant(), bytes);
        }

        private static Report GetReport(ReportSource source, Report parent)
        {
            var report = source is TypeReportSource typeSource
                ? (Report)Activator.CreateInstance(Type.GetType(typeSource.TypeName, true))
                : (Report)((InstanceReportSource)source).ReportDocument;

            foreach (var parameter in source.Parameters)
                report.ReportParameters[parameter.Name].Value = Evaluate(parameter.Value, parent);

            return report;
        }

        private static List<string> Write(Report report)
        {
            var lines = new List<string> { report.Name };
            WriteRows(GetRows(report.DataSource, report), lines, 1);
            foreach (var item in report.Items)
                WriteItem(item, report, lines);
            return lines;
        }

        private static void WriteItem(ReportItemBase item, Report report, List<string> lines)
        {
            if (item is TextItemBase text && !string.IsNullOrEmpty(text.Value))
                lines.Add(Evaluate(text.Value, report)?.ToString());
            if (item is DataItem data)
                WriteRows(GetRows(data.DataSource, report), lines, 1);
            if (item is SubReport subReport)
                lines.AddRange(Write(GetReport(subReport.ReportSource, report)));

            foreach (var child in item.Items)
                WriteItem(child, report, lines);
        }

        /// <summary>
        /// The rows of an ObjectDataSource: DataMember names a method taking the source's parameters
        /// (values such as "= Parameters.ProjectId.Value" are read from the report) or a property.
        /// Anything else (none, or rows bound through an expression) gives no rows.
        /// </summary>
        private static object GetRows(object dataSource, Report report)
        {
            if (!(dataSource is ObjectDataSource source))
                return null;

            var type = source.DataSource as Type ?? source.DataSource.GetType();
            var instance = source.DataSource is Type ? Activator.CreateInstance(type) : source.DataSource;
            if (string.IsNullOrEmpty(source.DataMember))
                return instance;

            var method = type.GetMethods().FirstOrDefault(x => x.Name == source.DataMember && x.GetParameters().Length == source.Parameters.Count);
            if (method == null)
                return type.GetProperty(source.DataMember).GetValue(instance);

            var arguments = source.Parameters.Select(x => Convert.ChangeType(Evaluate(x.Value, report), x.Type)).ToArray();
            return method.Invoke(instance, arguments);
        }

        /// <summary>
        /// One line per row with its public property values; values that are lists or objects follow
        /// as indented rows, three levels deep. Overridable properties (an entity's navigation
        /// properties) are left out.
        /// </summary>
        private static void WriteRows(object rows, List<string> lines, int depth)
        {
            if (rows == null || depth > 3)
                return;

            var indent = new string(' ', depth * 2);
            foreach (var row in rows is IEnumerable list && !(rows is string) ? list : new[] { rows })
            {
                if (IsValue(row))
                {
                    lines.Add(indent + row);
                    continue;
                }

                var properties = row.GetType().GetProperties()
                    .Where(x => x.GetIndexParameters().Length == 0 && !(x.GetMethod.IsVirtual && !x.GetMethod.IsFinal)).ToList();
                var values = properties.Select(x => x.GetValue(row)).ToList();

                lines.Add(indent + string.Join(" | ", properties.Select((x, i) => IsValue(values[i]) ? $"{x.Name}: {values[i]}" : null).Where(x => x != null)));
                foreach (var value in values.Where(x => !IsValue(x)))
                    WriteRows(value, lines, depth + 1);
            }
        }

        private static bool IsValue(object value) =>
            value == null || value is string || value is decimal || value is DateTime || value is Guid || value is Enum || value.GetType().IsPrimitive;

        private static object Evaluate(object value, Report report)
        {
            var match = Regex.Match(value as string ?? string.Empty, @"^=\s*Parameters\.(\w+)\.Value$");
            return match.Success ? report.ReportParameters[match.Groups[1].Value].Value : value;
        }

        /// <summary>
        /// A PDF with one page per report, its lines in Courier, each cut to the page's width (Wrap); a page is as
        /// tall as its lines need.
        /// </summary>
        private static byte[] WritePdf(List<List<string>> pages)
        {
            var encoding = Encoding.GetEncoding(1252);
            var objects = new List<string>
            {
                "<</Type/Catalog/Pages 2 0 R>>",
                $"<</Type/Pages/Count {pages.Count}/Kids[{string.Join(" ", pages.Select((x, i) => $"{4 + 2 * i} 0 R"))}]>>",
                "<</Type/Font/Subtype/Type1/BaseFont/Courier/Encoding/WinAnsiEncoding>>"
            };

            foreach (var page in pages.Select(x => x.SelectMany(Wrap).ToList()))
            {
                var height = Math.Max(792, 72 + 12 * page.Count);
                var text = string.Concat(page.Select(x => "(" + Regex.Replace(x ?? string.Empty, @"[\\()]", @"\$0").Replace('\r', ' ').Replace('\n', ' ') + ") '\n"));
                var content = $"BT /F1 9 Tf 12 TL 36 {height - 36} Td\n{text}ET";
                objects.Add($"<</Type/Page/Parent 2 0 R/MediaBox[0 0 612 {height}]/Resources<</Font<</F1 3 0 R>>>>/Contents {objects.Count + 2} 0 R>>");
                objects.Add($"<</Length {encoding.GetByteCount(content)}>>\nstream\n{content}\nendstream");
            }

            var pdf = new StringBuilder("%PDF-1.4\n");
            var offsets = new List<int>();
            for (var i = 0; i < objects.Count; i++)
            {
                offsets.Add(encoding.GetByteCount(pdf.ToString()));
                pdf.Append($"{i + 1} 0 obj\n{objects[i]}\nendobj\n");
            }

            var xref = encoding.GetByteCount(pdf.ToString());
            pdf.Append($"xref\n0 {objects.Count + 1}\n0000000000 65535 f \n");
            foreach (var offset in offsets)
                pdf.Append($"{offset:D10} 00000 n \n");
            pdf.Append($"trailer\n<</Size {objects.Count + 1}/Root 1 0 R>>\nstartxref\n{xref}\n%%EOF\n");

            return encoding.GetBytes(pdf.ToString());
        }

        /// <summary>
        /// A line in pieces of at most 100 characters, the width of the page inside its margins (540 points of
        /// 9-point Courier, 5.4 points a character). A piece ends after the last field separator that fits, else
        /// after the last space, else at the width; the pieces after the first are indented.
        /// </summary>
        private static IEnumerable<string> Wrap(string line)
        {
            const int width = 100;
            line = line ?? string.Empty;
            var indent = new string(' ', line.Length - line.TrimStart().Length + 4);
            while (line.Length > width)
            {
                var cut = line.LastIndexOf("| ", width - 1, StringComparison.Ordinal) + 1;
                if (cut <= indent.Length)
                    cut = line.LastIndexOf(' ', width - 1) + 1;
                if (cut <= indent.Length)
                    cut = width;
                yield return line.Substring(0, cut).TrimEnd();
                line = indent + line.Substring(cut).TrimStart();
            }
            yield return line;
        }
    }
}
