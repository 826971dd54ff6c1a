/*
 * Tests check the NPOI-based report classes by writing xlsx workbooks and reading them back.
 * Helpers build the inputs: Table makes string DataTables, Template makes a report sheet plus a
 * map sheet whose cells hold target addresses, Save writes a workbook to a temp file, Open reads
 * it back and Cells reads strings at A1-style addresses. Call invokes static methods by name and
 * argument count through reflection, so one theory covers the members the three classes share.
 * WithPicture first writes the trace image the METS and DWDM reports embed.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using NorraTia.Entity;
using NorraTia.Services;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using Xunit;

namespace NorraTia.Tests
{
    public class ReportTests
    {
        /// <summary>
        /// Resolved against the current folder, the same place the report classes are given the
        /// picture.
        /// </summary>
        private static readonly string Picture = Path.Combine(Environment.CurrentDirectory, "temp", "data.png");

        /// <summary>
        /// The three report classes share these calls: a configuration table written into a template
        /// from row 14 and read back, a sheet with a header row read into a table, and the results
        /// log that is made with a header and widths, then appended to.
        /// </summary>
        [Theory]
        [InlineData(typeof(ExcelToRePort))]
        [InlineData(typeof(METSRePort))]
        [InlineData(typeof(DWDMRePort))]
        public void TablesGoIntoWorkbooksAndBack(Type report)
        {
            DataTable config = Table(new[] { "channel", "wave" }, new[] { "1", "1550" }, new[] { "2", "1310" });
            // The template's row 16 exists but holds no cells; it comes back as a row of empty values.
            string template = Save(new XSSFWorkbook(), book => book.CreateSheet("Sheet1").CreateRow(15));
            string written = TestDb.TempFile(".xlsx");
            // With the two config rows written into rows 14 and 15 and the template's empty row 16
            // present, GetRow answers 15.
            Call(report, "WriteConfigToExcel", config, template, written);
            Assert.Equal(15, Call(report, "GetRow", written));
            DataTable back = null;
            // Reading back shows no message box and gives one row per filled row plus the empty
            // row 16 as "|".
            Assert.Empty(Ui.AnswerMessageBoxes(() => back = (DataTable)Call(report, "Template2DataTable", written, Table(new[] { "a", "b" }))));
            Assert.Equal(new[] { "1|1550", "2|1310", "|" }, Rows(back));

            string sheet = Save(new XSSFWorkbook(), book =>
            {
                ISheet s = book.CreateSheet("Sheet1");
                Fill(s.CreateRow(0), "channel", "wave");
                Fill(s.CreateRow(1), "3", "1490");
                // Row 3 exists with no cells, so reading must not stop at it and must still reach
                // row 4.
                s.CreateRow(2);
                Fill(s.CreateRow(3), "4", "1625");
            });
            DataTable read = null;
            Assert.Empty(Ui.AnswerMessageBoxes(() => read = (DataTable)Call(report, "Excel2DataTable", sheet, config)));
            // Column names come from the sheet's header row, and the header itself is not returned
            // as data.
            Assert.Equal(new[] { "channel", "wave" }, read.Columns.Cast<DataColumn>().Select(c => c.ColumnName));
            Assert.Equal(new[] { "3|1490", "|", "4|1625" }, Rows(read));

            string log = TestDb.TempFile(".xlsx");
            // The first call makes the log with a header row and column widths; the second only
            // appends a row, as the three rows read back show.
            Call(report, "DataTabletoExcel", Table(new[] { "通道", "ID" }, new[] { "1", "A" }), log);
            Call(report, "DataTabletoExcel", Table(new[] { "通道", "ID" }, new[] { "2", "B" }), log);
            ISheet logged = Open(log).GetSheetAt(0);
            Assert.Equal(new[] { "通道|ID", "1|A", "2|B" }, Enumerable.Range(0, 3).Select(i => logged.GetRow(i).Cells[0] + "|" + logged.GetRow(i).Cells[1]));
            // Widths count code page 936 bytes plus 3, in 1/256 of a character: "通道" is 4 bytes.
            Assert.Equal(new[] { 7 * 256.0, 5 * 256.0 }, new[] { logged.GetColumnWidth(0), logged.GetColumnWidth(1) });

            // An empty file where the log should be is no workbook: the append fails and lets go of
            // the file, so that it can be written again.
            string damaged = TestDb.TempFile(".xlsx");
            // A zero-byte file is no valid xlsx package, so opening it for the append throws.
            File.WriteAllBytes(damaged, new byte[0]);
            Assert.ThrowsAny<Exception>(() => Call(report, "DataTabletoExcel", Table(new[] { "通道", "ID" }, new[] { "3", "C" }), damaged));
            // File.WriteAllBytes throws if a handle to the file is still open, so this write is
            // what fails the test if the handle is kept.
            File.WriteAllBytes(damaged, new byte[0]);
        }

        [Fact]
        public void OtdrReportPutsEachFieldAtItsMappedAddress()
        {
            // Only the last three columns are read by the report; the first three stay blank.
            DataTable events = Table(new[] { "a", "b", "c", "event", "length", "fibre" }, new[] { "", "", "", "E0", "L0", "F0" }, new[] { "", "", "", "S1", "L1", "X1" }, new[] { "", "", "", "U2", "L2", "R2" });
            string template = Template(map =>
            {
                // Each cell of map row 1 holds the address for the field at its column index: 0 to
                // A15, 3 to D15, 4 to E15, 6 to M15 in order, 15 to B2; blanks get no cell and so
                // no field.
                Fill(map.GetRow(1), "A15", "", "", "D15", "E15", "", "G15", "H15", "I15", "J15", "K15", "L15", "M15", "", "", "B2");
                // Rows 2 to 11 of column 15 map to B3 to B12, so the eleven info fields land in B2
                // to B12 in order.
                for (int i = 2; i <= 11; i++)
                {
                    map.GetRow(i).CreateCell(15).SetCellValue("B" + (i + 1));
                }
            });
            otdrReportInfo info = new otdrReportInfo { cableName = "Cable", segmentName = "Seg", controlRoom = "Room", cableSizeLength = "12", cableCount = "24", testWavelength = "1550", userName = "Li", testTime = "today", ODFBracketSN = "O1", ODFFiberSN = "O2", OTDRModel = "M9" };
            string output = TestDb.TempFile(".xlsx");
            // DataTabletoExcel answers true once the report file is written.
            Assert.True(ExcelToRePort.DataTabletoExcel(new List<odtrExport> { new odtrExport { channel = 4, testDistance = 12.5, odtrEventTable = events } }, info, template, output));

            ISheet report = Open(output).GetSheetAt(0);
            // Channel 4 goes to A15 and testDistance 12.5 to both D15 and G15; E15 takes the last
            // event row's length L2, and the event and fibre of rows 0, 1 and 2 fill H/I, J/K and
            // L/M in pairs.
            Assert.Equal(new[] { "4", "12.5", "L2", "12.5", "E0", "F0", "S1", "X1", "U2", "R2" }, Cells(report, "A15", "D15", "E15", "G15", "H15", "I15", "J15", "K15", "L15", "M15"));
            Assert.Equal(new[] { "Cable", "Seg", "Room", "12", "24", "1550", "Li", "today", "O1", "O2", "M9" }, Cells(report, Enumerable.Range(2, 11).Select(r => "B" + r).ToArray()));
        }

        [Fact]
        public void MetsReportPutsEachChannelAndTheTestAtTheirAddresses()
        {
            // testResults is 32001 characters long, one over the 32000 the report writes into I20.
            DataTable channels = Table(new[] { "channel", "waveLength", "power", "powerUpLimit", "powerLowerLimit", "temperature", "temperatureUpLimit", "temperatureLowLimit", "testTime", "testResults" },
                new[] { "1", "1550", "-3.2", "0", "-5", "25", "70", "-5", "10:00", new string('x', 32001) });
            string template = Template(map =>
            {
                // Map row 1 sends the ten channel columns to A20 to J20; rows 0 to 7 of column 11
                // send the test fields to B2 to B9.
                Fill(map.GetRow(1), "A20", "B20", "C20", "D20", "E20", "F20", "G20", "H20", "I20", "J20");
                for (int i = 0; i < 8; i++)
                {
                    map.GetRow(i).CreateCell(11).SetCellValue("B" + (i + 2));
                }
            });
            TestInfoModel test = new TestInfoModel { ProductNum = "P1", ProductName = "Mux", SerialNum = "S1", OrderNum = "O1", BurnInTime = "24", IntervalTime = "5", Oper = "Li" };
            string output = TestDb.TempFile(".xlsx");
            WithPicture(() => Assert.True(METSRePort.DataTabletoExcel(channels, test, template, output)));

            ISheet report = Open(output).GetSheetAt(0);
            // The limits land lower first: D20 gets -5 and E20 gets 0, G20 gets -5 and H20 gets
            // 70; I20 is left out because its text is checked only by length.
            Assert.Equal(new[] { "1", "1550", "-3.2", "-5", "0", "25", "-5", "70", "10:00" }, Cells(report, "A20", "B20", "C20", "D20", "E20", "F20", "G20", "H20", "J20"));
            Assert.Equal(32000, Cells(report, "I20")[0].Length);
            Assert.Equal(new[] { "P1", "Mux", "S1", "O1", "24", "5", "Li" }, Cells(report, "B2", "B3", "B4", "B5", "B6", "B7", "B8"));
            // B9 is the eighth mapped address, past the seven test fields given, and is filled
            // with some non-empty value of the report's own.
            Assert.NotEqual("", Cells(report, "B9")[0]);
            // The single shape on the sheet is the embedded trace picture.
            Assert.Single(((XSSFSheet)report).GetDrawingPatriarch().GetShapes());
        }

        [Fact]
        public void DwdmReportPutsEventsInformationAndTheTraceAtTheirAddresses()
        {
            DataTable events = Table(new[] { "sn", "event", "distance", "segment", "loss", "eventloss", "reflectloss", "linkloss", "time" },
                new[] { "1", "Reflection Event-User Edit", "1250.5", "1250.5", "0.35", "0.12", "-45.2", "1.5", "10:00" });
            string template = Template(map =>
            {
                // The nine event columns go to A40 to I40; rows 0 to 32 of column 10 map to C2 to
                // C34.
                Fill(map.GetRow(1), "A40", "B40", "C40", "D40", "E40", "F40", "G40", "H40", "I40");
                for (int i = 0; i < 33; i++)
                {
                    map.GetRow(i).CreateCell(10).SetCellValue("C" + (i + 2));
                }
            });
            BatchFilesOptionSet options = new BatchFilesOptionSet { FibreID = "F7", FibreIDEnable = true, CableID = "C3", CableIDEnable = false, Operator = "Li", OperatorEnable = true };
            string[] terminal = { "T0", "T1", "T2", "T3", "T4" }, test = { "X0", "X1", "X2", "X3" };
            string[] general = Enumerable.Range(0, 11).Select(i => "G" + i).ToArray(), ab = Enumerable.Range(0, 7).Select(i => "" + i).ToArray();
            string output = TestDb.TempFile(".xlsx");
            WithPicture(() => Assert.True(DWDMRePort.DataTabletoExcel(events, null, template, output, "1", true, options, terminal, test, general, ab)));

            ISheet report = Open(output).GetSheetAt(0);
            Assert.Equal(events.Rows[0].ItemArray.Cast<string>(), Cells(report, "A40", "B40", "C40", "D40", "E40", "F40", "G40", "H40", "I40"));
            // FibreID and Operator are enabled and show at C2 and C7; CableID is disabled, and C3
            // to C6 stay empty.
            Assert.Equal(new[] { "F7", "", "", "", "", "Li" }, Cells(report, "C2", "C3", "C4", "C5", "C6", "C7"));
            // The 5 terminal, 4 test and 11 general values fill C8 to C27 in that order.
            Assert.Equal(terminal.Concat(test).Concat(general), Cells(report, Enumerable.Range(8, 20).Select(r => "C" + r).ToArray()));
            // Each of the seven ab values follows its own label, from C28 to C34.
            Assert.Equal(new[] { "A Dis.:0", "B Dis:1", "A-B Dis:2", "A Loss:3", "B Loss:4", "A-B Loss:5", "ΔLoss:6" }, Cells(report, Enumerable.Range(28, 7).Select(r => "C" + r).ToArray()));
            Assert.Single(((XSSFSheet)report).GetDrawingPatriarch().GetShapes());

            // Without the trace picture no report is written.
            string without = TestDb.TempFile(".xlsx");
            File.Delete(Picture);
            // With the picture gone, the call shows one message box and answers false before
            // writing anything.
            Assert.Single(Ui.AnswerMessageBoxes(() => Assert.False(DWDMRePort.DataTabletoExcel(events, null, template, without, "1", true, options, terminal, test, general, ab))));
            Assert.False(File.Exists(without));
        }

        [Fact]
        public void ExcelComManagerStopsAtItsOwnChecks()
        {
            ExcelComManager manager = new ExcelComManager();
            // An empty template name is rejected with this message before any folder is checked.
            Assert.Equal("模版文件名为空", Assert.Throws<Exception>(() => manager.createExcelAndSend("", null)).Message);

            // With report.xls in the template folder, the call gets past both folder checks and
            // copies the template into the temp folder before it stops where Excel is missing.
            Directory.CreateDirectory("templates");
            Directory.CreateDirectory("temp");
            // Random bytes let the copy be matched to this template by content alone.
            byte[] template = Guid.NewGuid().ToByteArray();
            File.WriteAllBytes(Path.Combine("templates", "report.xls"), template);
            // Listing copies already there keeps files left by earlier runs out of the comparison.
            string[] before = Directory.GetFiles("temp", "*.xls");
            Assert.ThrowsAny<Exception>(() => manager.createExcelAndSend("report", null));
            string copy = Assert.Single(Directory.GetFiles("temp", "*.xls").Except(before));
            // The copy is named by digits alone with the .xls extension.
            Assert.Matches(@"^\d+\.xls$", Path.GetFileName(copy));
            Assert.Equal(template, File.ReadAllBytes(copy));
            File.Delete(copy);
        }

        private static object Call(Type report, string method, params object[] args)
        {
            // Single fails if no public method, or more than one, has this name and parameter
            // count; Invoke with null needs the method to be static.
            return report.GetMethods().Single(m => m.Name == method && m.GetParameters().Length == args.Length).Invoke(null, args);
        }

        private static DataTable Table(string[] columns, params string[][] rows)
        {
            DataTable table = new DataTable();
            foreach (string column in columns)
            {
                table.Columns.Add(column);
            }
            foreach (string[] row in rows)
            {
                table.Rows.Add(row);
            }
            return table;
        }

        private static string[] Rows(DataTable table)
        {
            // Empty and DBNull values join as empty text, so a row of two empty values reads as
            // "|".
            return table.Rows.Cast<DataRow>().Select(r => string.Join("|", r.ItemArray)).ToArray();
        }

        private static void Fill(IRow row, params string[] values)
        {
            for (int i = 0; i < values.Length; i++)
            {
                // Empty strings get no cell at all, so those columns stay missing instead of
                // holding "".
                if (values[i] != "")
                {
                    row.CreateCell(i).SetCellValue(values[i]);
                }
            }
        }

        /// <summary>
        /// A report template: the first sheet with 60 empty rows to write into, and the second
        /// sheet, the address map, with 101 rows for mapRows to fill.
        /// </summary>
        private static string Template(Action<ISheet> mapRows)
        {
            return Save(new XSSFWorkbook(), book =>
            {
                ISheet report = book.CreateSheet("Report");
                ISheet map = book.CreateSheet("Map");
                // Both sheets get rows 0 to 100, so mapRows and the report can call GetRow on any
                // of them without meeting a null row.
                for (int i = 0; i < 101; i++)
                {
                    report.CreateRow(i);
                    map.CreateRow(i);
                }
                mapRows(map);
            });
        }

        private static string Save(IWorkbook book, Action<IWorkbook> build)
        {
            build(book);
            string path = TestDb.TempFile(".xlsx");
            using (FileStream fs = new FileStream(path, FileMode.Create))
            {
                book.Write(fs);
            }
            return path;
        }

        private static IWorkbook Open(string path)
        {
            using (FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Read))
            {
                return new XSSFWorkbook(fs);
            }
        }

        private static string[] Cells(ISheet sheet, params string[] addresses)
        {
            // "B12" becomes row index 11 and column 'B' - 'A' = 1; only one-letter columns work,
            // and every cell read must hold a string.
            return addresses.Select(a => sheet.GetRow(int.Parse(a.Substring(1)) - 1).GetCell(a[0] - 'A').StringCellValue).ToArray();
        }

        /// <summary>
        /// Runs action with a trace picture at temp/data.png in the current folder, where the reports
        /// look for it.
        /// </summary>
        private static void WithPicture(Action action)
        {
            // The temp folder may not exist yet, and Bitmap.Save needs it.
            Directory.CreateDirectory(Path.GetDirectoryName(Picture));
            using (Bitmap trace = new Bitmap(40, 20))
            {
                // A blank 40 by 20 PNG is enough for the reports to embed.
                trace.Save(Picture, ImageFormat.Png);
            }
            action();
        }
    }
}
