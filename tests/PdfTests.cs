/*
 * Writes PDFs through Class_PrintPDF from data parsed out of a Shift-JIS CSV, and reads them back
 * with Poppler's pdfinfo and pdftotext. The constructor builds a three-record CL500-TH file in a
 * fresh temporary folder, and Dispose deletes the whole folder. The tests cover the encrypted
 * save, a list print of chosen rows, a graph print, and a call that fails.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace QuaveZa.Tests
{
    /// <summary>PDF output through the libharu binding.</summary>
    public class PdfTests : IDisposable
    {
        /// <summary>
        /// A GUID in the folder name keeps parallel or leftover runs apart.
        /// </summary>
        readonly string dir = Path.Combine(Path.GetTempPath(), "quaveza-pdf-" + Guid.NewGuid().ToString("N"));
        readonly Class_AllData data;

        public PdfTests()
        {
            Directory.CreateDirectory(dir);
            string csv = Path.Combine(dir, "cl500.csv");
            // Each record has a distinct temperature, so a test can tell from the text which rows
            // a print holds.
            File.WriteAllText(csv, string.Join("\r\n", new[]
            {
                "ダウンロードデータ", "認識名称,PDF01", "記録開始日時,2024/03/05 14:00:00", "最終記録日時,2024/03/05 14:20:00",
                "記録間隔,10分", "記録点数,3点", "機種名,CL500-TH", "ﾌｧｰﾑｳｪｱﾊﾞｰｼﾞｮﾝ,2.00,ｱﾗｰﾑ 上限 30℃ 下限 5℃,", "",
                "番号,日時,温度(℃),湿度(%RH)",
                "1,2024/03/05 14:00:00,25.00,50.00", "2,2024/03/05 14:10:00,31.50,55.00", "3,2024/03/05 14:20:00,26.25,52.00",
            }) + "\r\n", System.Text.Encoding.GetEncoding("shift_jis"));
            // The CSV is parsed anew for each test, and every test reads this data.
            data = Class_FileCSV.CsvFileOpen(Class_FileCSV.GetFileData(csv), "cl500.csv");
        }

        public void Dispose()
        {
            Directory.Delete(dir, true);
        }

        /// <summary>
        /// pdfinfo's lines, or the text pdftotext extracts with the owner password, with runs of
        /// spaces made one.
        /// </summary>
        static string Poppler(string tool, string path, string owner)
        {
            // The arguments are built for pdftotext, where -opw passes the owner password and the
            // dash sends the text to standard output, while pdfinfo gets only the path.
            var info = new ProcessStartInfo(tool, string.Format("-opw {0} {1} -", owner, path)) { UseShellExecute = false, RedirectStandardOutput = true };
            if (tool == "pdfinfo") info.Arguments = path;
            using (var p = Process.Start(info))
            {
                // Output is read to the end before WaitForExit, so a full pipe cannot stall the
                // child process.
                string output = p.StandardOutput.ReadToEnd();
                p.WaitForExit();
                // Collapsing runs of spaces keeps the checks independent of column padding.
                return System.Text.RegularExpressions.Regex.Replace(output, " +", " ");
            }
        }

        [Fact]
        public void Save_writes_an_encrypted_print_only_PDF_with_the_information_and_the_data()
        {
            string path = Path.Combine(dir, "save.pdf");
            Assert.True(Class_PrintPDF.PDFSave(path, "owner1", data));
            // pdfinfo reports the permission flags without any password.
            string info = Poppler("pdfinfo", path, "");
            Assert.Contains("Encrypted: yes (print:yes copy:no change:no addNotes:no", info);
            string text = Poppler("pdftotext", path, "owner1");
            Assert.Contains("CL500", text);
            Assert.Contains("PDF01", text);
            Assert.Contains("31.50", text);
        }

        [Fact]
        public void The_list_print_holds_the_chosen_rows_and_the_graph_print_its_graphs()
        {
            var grid = new Control_DataGridView_Data();
            grid.SetAllData(data, Enum_AllDataGraphMode.Separately);
            grid.DispCheck();
            string list = Path.Combine(dir, "list.pdf");
            Assert.True(Class_PrintPDF.PDFListPrint(list, "owner2", data.DataInfomation.ModelNeme,
                Class_DataInfoTools.GetPrintInfo_StringList(data, false), grid.Columns, new List<DataGridViewRow> { grid.Rows[1] }));
            string text = Poppler("pdftotext", list, "owner2");
            Assert.Contains("31.50", text);
            Assert.DoesNotContain("26.25", text);

            // One graph unit per series, each with RangeMaxSet called before printing.
            var units = data.Select(d => { var u = new Class_GraphDrawUnit((Class_AllData)d); u.RangeMaxSet(); return u; }).ToList();
            string graph = Path.Combine(dir, "graph.pdf");
            Assert.True(Class_PrintPDF.PDFGraphPrint(graph, "owner3", data.DataInfomation.ModelNeme,
                Class_DataInfoTools.GetPrintInfo_StringList(data, false), units));
            // All the graphs must fit on a single page.
            Assert.Contains("Pages: 1", Poppler("pdfinfo", graph, ""));
        }

        [Fact]
        public void A_failing_libharu_call_returns_false_and_writes_no_file()
        {
            // libharu refuses an empty owner password, so nothing may be saved.
            string path = Path.Combine(dir, "refused.pdf");
            Assert.False(Class_PrintPDF.PDFSave(path, "", data));
            // A false result must also leave no partial file at the path.
            Assert.False(File.Exists(path));
        }
    }
}
