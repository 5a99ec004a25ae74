// Stand-in for the product's SOAP server (part of the backend stand-in): writes the scan reports other than XML from the
// same content as the XML report (Scans.cs, CreateReport). PDF through the NuGet package PDFsharp 6.2.4 (with the Segoe WP
// fonts it ships, so no system font is needed), the Excel and scanned-files reports as CSV data through MiniExcel 1.47.1
// (the portal's ShowReport names them .csv: "the excel type returns CSV data"), RTF written plainly. Each is a title, the scan's figures and one table: the results, or the scan's files.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Belvelio.RalraTia;
using MiniExcelLibs;
using PdfSharp;
using PdfSharp.Drawing;
using PdfSharp.Fonts;
using PdfSharp.Pdf;
using PdfSharp.Snippets.Font;
using PriroRia;
using DT = Belvelio.DataTypes;

namespace Backend
{
    public partial class CxWebService
    {
        /// <summary>A report as each format writes it: a title, the figures (label and value) and one table, its header first.</summary>
        sealed class ReportContent
        {
            public string Title;
            public List<string[]> Figures = new List<string[]>();
            public List<string[]> Table = new List<string[]>();
        }

        static string ReportExtension(DT.ScanReportType type)
        {
            return type == DT.ScanReportType.XML ? ".xml" : type == DT.ScanReportType.PDF ? ".pdf" : type == DT.ScanReportType.RTF ? ".rtf" : ".csv";
        }

        /// <summary>Writes the report of the type (all but XML) to the file.</summary>
        static void WriteReport(ScanReport report, DT.ScanReportType type, string file, Session s)
        {
            var content = new ReportContent();
            content.Figures.Add(new[] { "Project", report.ProjectName });
            content.Figures.Add(new[] { "Scan", report.ScanId.ToString() });
            content.Figures.Add(new[] { "Finished", report.Finished.ToString("yyyy-MM-dd HH:mm:ss") });
            if (type == DT.ScanReportType.ScannedFilesXLS)
            {
                // The files of the scan's source folder, and those its results name.
                DT.ScanEnvironmentData env = DAL_TaskScansActions.GetScanEnvironmentDataByScanID(report.ScanId);
                string root = string.IsNullOrEmpty(env.SourcePath) ? null : Path.GetFullPath(env.SourcePath);
                var files = (root != null && Directory.Exists(root) ? Directory.GetFiles(root, "*", SearchOption.AllDirectories).Select(f => f.Substring(root.Length).TrimStart('/', '\\')) : new string[0])
                    .Concat(report.Results.SelectMany(r => new[] { r.SourceFile, r.DestFile })).Where(f => !string.IsNullOrEmpty(f)).Select(f => f.Replace('\\', '/')).Distinct().OrderBy(f => f).ToList();
                content.Title = "Scanned files: " + report.ProjectName;
                content.Figures.Add(new[] { "Files", env.FilesCount.ToString() });
                content.Figures.Add(new[] { "Lines of code", env.LOC.ToString() });
                content.Table.Add(new[] { "File" });
                content.Table.AddRange(files.Select(f => new[] { f }));
            }
            else
            {
                var queries = report.Queries.GroupBy(q => q.QueryId).ToDictionary(g => g.Key, g => g.First().QueryName);
                var states = DAL_ResultActions.GetResultStateList(s.Lcid).ToDictionary(r => r.Key, r => r.Value);
                Func<int, string> severity = v => ((CxWSResultSeverity)v).ToString().Replace("cx", "");
                content.Title = "Scan report: " + report.ProjectName;
                content.Figures.Add(new[] { "Queries", report.Queries.Length.ToString() });
                foreach (int v in new[] { CxWSResultSeverity.cxHigh, CxWSResultSeverity.cxMedium, CxWSResultSeverity.cxLow, CxWSResultSeverity.cxInfo })
                    content.Figures.Add(new[] { severity(v) + " results", report.Results.Count(r => r.Severity == v).ToString() });
                content.Table.Add(new[] { "Query", "Severity", "State", "Path", "Source", "Line", "Destination", "Line" });
                content.Table.AddRange(report.Results.Select(r => new[]
                {
                    queries.TryGetValue(r.QueryId, out string query) ? query : r.QueryId.ToString(), severity(r.Severity),
                    states.TryGetValue(r.State, out string state) ? state : r.State.ToString(), r.PathId.ToString(), r.SourceFile, r.SourceLine.ToString(), r.DestFile, r.DestLine.ToString()
                }));
            }
            if (type == DT.ScanReportType.PDF)
                WritePdf(content, file);
            else if (type == DT.ScanReportType.RTF)
                File.WriteAllText(file, Rtf(content), Encoding.ASCII);
            else
                WriteCsv(content, file);
        }

        /// <summary>Each table column's share of the line, by its longest cell.</summary>
        static double[] Shares(ReportContent content)
        {
            double[] lengths = content.Table[0].Select((c, i) => (double)Math.Max(4, content.Table.Max(row => (row[i] ?? "").Length))).ToArray();
            return lengths.Select(l => l / lengths.Sum()).ToArray();
        }

        /// <summary>A4 landscape pages; the content stream is left uncompressed and the text WinAnsi-encoded, so it reads as text in the file.</summary>
        static void WritePdf(ReportContent content, string file)
        {
            lock (typeof(GlobalFontSettings))
                if (GlobalFontSettings.FontResolver == null)
                    GlobalFontSettings.FontResolver = new FailsafeFontResolver();
            var ansi = new XPdfFontOptions(PdfFontEncoding.WinAnsi);
            XFont title = new XFont("Segoe WP", 14, XFontStyleEx.Bold, ansi), bold = new XFont("Segoe WP", 9, XFontStyleEx.Bold, ansi),
                plain = new XFont("Segoe WP", 9, XFontStyleEx.Regular, ansi);
            const double margin = 40;
            using (var document = new PdfDocument())
            {
                document.Info.Title = content.Title;
                document.Options.CompressContentStreams = false;
                XGraphics gfx = null;
                double y = 0;
                void Line(XFont font, double[] at, string[] cells, double height)
                {
                    if (gfx == null || y + height > gfx.PageSize.Height - margin)
                    {
                        gfx?.Dispose();
                        PdfPage page = document.AddPage();
                        page.Size = PageSize.A4;
                        page.Orientation = PageOrientation.Landscape;
                        gfx = XGraphics.FromPdfPage(page);
                        y = margin;
                    }
                    for (int i = 0; i < cells.Length; i++)
                    {
                        string text = cells[i] ?? "";
                        double width = (i + 1 < at.Length ? at[i + 1] : gfx.PageSize.Width - margin) - at[i] - 6;
                        while (text.Length > 1 && gfx.MeasureString(text, font).Width > width)
                            text = text.Substring(0, text.Length - 2) + "…";
                        gfx.DrawString(text, font, XBrushes.Black, at[i], y, XStringFormats.TopLeft);
                    }
                    y += height;
                }
                Line(title, new[] { margin }, new[] { content.Title }, 28);
                foreach (string[] figure in content.Figures)
                    Line(plain, new[] { margin, margin + 100 }, figure, 13);
                y += 13;
                double[] shares = Shares(content), at = new double[shares.Length];
                for (int i = 0; i < at.Length; i++)
                    at[i] = i == 0 ? margin : at[i - 1] + shares[i - 1] * (842 - 2 * margin);
                for (int i = 0; i < content.Table.Count; i++)
                    Line(i == 0 ? bold : plain, at, content.Table[i], 13);
                gfx.Dispose();
                document.Save(file);
            }
        }

        /// <summary>Plain RTF: A4 landscape, the title in bold, the figures as tab-separated lines, the table as table rows.</summary>
        static string Rtf(ReportContent content)
        {
            Func<string, string> text = t => string.Concat((t ?? "").Select(c => c == '\\' || c == '{' || c == '}' ? "\\" + c : c > 127 ? "\\u" + (short)c + "?" : c.ToString()));
            var rtf = new StringBuilder(@"{\rtf1\ansi\deff0{\fonttbl{\f0\fswiss Arial;}}\paperw16838\paperh11906\landscape\margl1134\margr1134\fs18" + "\n");
            rtf.Append(@"{\b\fs28 ").Append(text(content.Title)).Append(@"}\par\par\tx2000" + "\n");
            foreach (string[] figure in content.Figures)
                rtf.Append(text(figure[0])).Append(@"\tab ").Append(text(figure[1])).Append(@"\par" + "\n");
            rtf.Append(@"\par" + "\n");
            double[] shares = Shares(content);
            for (int r = 0; r < content.Table.Count; r++)
            {
                rtf.Append(@"\trowd\trgaph60");
                double right = 0;
                foreach (double share in shares)
                    rtf.Append(@"\cellx").Append((int)(right += share * 14570));
                foreach (string cell in content.Table[r])
                    rtf.Append(@"\pard\intbl").Append(r == 0 ? @"\b " : @"\b0 ").Append(text(cell)).Append(@"\cell");
                rtf.Append(@"\row" + "\n");
            }
            return rtf.Append(@"\pard}").ToString();
        }

        /// <summary>CSV rows: the title, the figures and the table.</summary>
        static void WriteCsv(ReportContent content, string file)
        {
            int columns = Math.Max(2, content.Table[0].Length);
            var rows = new[] { new[] { content.Title }, new string[0] }.Concat(content.Figures).Concat(new[] { new string[0] }).Concat(content.Table)
                .Select(cells => (IDictionary<string, object>)Enumerable.Range(0, columns).ToDictionary(i => ((char)('A' + i)).ToString(),
                    i => i >= cells.Length ? null : (object)cells[i]));
            MiniExcel.SaveAs(file, rows.ToList(), printHeader: false, excelType: ExcelType.CSV);
        }
    }
}
