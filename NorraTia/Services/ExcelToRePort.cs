/*
 * Moves tabular data between .xlsx workbooks, loaded through NPOI's XSSFWorkbook, and DataTables
 * or report templates. Template2DataTable and WriteConfigToExcel use one layout in which data
 * begins at zero-based row 13, so a table written by one can be read back by the other.
 * Excel2DataTable reads a sheet that starts with a header row. The DataTable overload of
 * DataTabletoExcel writes or appends such a header-first sheet. The list overload of
 * DataTabletoExcel fills a report sheet by reading target cell addresses from a second template
 * sheet and passing them to SetCellValue, and each workbook is read from a stream that is closed
 * before any sheet is touched.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Collections.Generic;
using NPOI.SS.UserModel;
using HorizontalAlignment = NPOI.SS.UserModel.HorizontalAlignment;
using NPOI.XSSF.UserModel;
using NPOI.HSSF.UserModel;
using NorraTia.Entity;
using System.Data;

namespace NorraTia.Services
{
    class ExcelToRePort
    {
        /// <summary>
        /// Appends each non-null sheet row from zero-based row 13 onward to the caller's dt and
        /// returns that same instance, so rows already in dt are kept. A missing file returns null
        /// without a dialog. Any read failure shows the exception message and then returns null.
        /// </summary>
        public static DataTable Template2DataTable(string fileName, DataTable dt)
        {
            if (!File.Exists(fileName))
            {
                return null;
            }
            try
            {
                IWorkbook wk;
                // The workbook is built from the whole stream inside the using block, so the file
                // handle is released before the sheet is read.
                using (FileStream fs = new FileStream(fileName, FileMode.Open, FileAccess.Read))
                {
                    wk = new XSSFWorkbook(fs);
                }
                ISheet sheet = wk.GetSheetAt(0);
                if (sheet != null)
                {
                    // Row index 13 is the fourteenth sheet row, which is the row where
                    // WriteConfigToExcel starts writing.
                    int firstRow = 13;//获取工作表开始的行数 
                    // The column count comes only from row 13. LastCellNum is one past the last
                    // cell index, so a row with cells A to E gives 5. If row 13 does not exist,
                    // GetRow returns null, this line throws, and the catch returns null.
                    int columnNum = sheet.GetRow(firstRow).LastCellNum;
                    int lastrow = sheet.LastRowNum;
                    // LastRowNum is a zero-based index, hence the inclusive bound.
                    for (int i = firstRow; i <= lastrow; i++)
                    {
                        IRow sheetRow = sheet.GetRow(i);
                        // Missing rows are skipped rather than added as blank rows, so positions
                        // in dt need not match sheet row positions.
                        if (sheetRow != null)
                        {
                            DataRow dataRow = dt.NewRow();
                            // Cell j goes into dt column j by position, so dt needs at least
                            // columnNum columns. Cells at or past columnNum are dropped. A row
                            // without cells (FirstCellNum -1) gives a row of DBNull.
                            for (int j = Math.Max(0, (int)sheetRow.FirstCellNum); j < columnNum; j++)
                            {
                                // Values are stored as the cell's ToString text, so the dt columns
                                // must accept strings. An absent cell leaves DBNull.
                                if (sheetRow.GetCell(j) != null)
                                    dataRow[j] = sheetRow.GetCell(j).ToString();
                            }
                            dt.Rows.Add(dataRow);
                        }
                    }
                }
                wk.Close();
                return dt;
            }
            catch (Exception ex)
            {
                // Errors are reported to the user here instead of being thrown, so callers only
                // see a null result.
                MessageBox.Show(ex.Message);
                return null;
            }
        }

     

        //获取行数
        public static int GetRow(string fileName)
        {
            // Returns LastRowNum of the first sheet, which is the zero-based index of the last row
            // and not a count: a sheet filled on rows 1 to 10 returns 9. There is no existence
            // check or catch, so a missing file throws to the caller.
            IWorkbook wk;
            using (FileStream fs = new FileStream(fileName, FileMode.Open, FileAccess.Read))
            {
                wk = new XSSFWorkbook(fs);
            }
            ISheet sheet = wk.GetSheetAt(0);
            int lastRow = sheet.LastRowNum;
            wk.Close();
            return lastRow;
        }
        
        //读取Excel数据，这里只读取一个sheet的数据
        public static DataTable Excel2DataTable(string fileName, DataTable dataTable)
        {
            // Reads the first sheet into a new table that copies only the column names and types
            // of dataTable, and the passed table gets no rows. Row 0 is taken as the header and
            // skipped, and its LastCellNum limits how many cells of each later row are read.
            // Returns null when the file is missing, or after showing the message of any
            // exception.
            if (!File.Exists(fileName))
            {
                return null;
            }
            DataTable table = new DataTable();
            //根据指定结构创建一个空表 
            for (var i = 0; i < dataTable.Columns.Count; i++)
            {
                table.Columns.Add(dataTable.Columns[i].ColumnName,
                    dataTable.Columns[i].DataType);
            }
            try
            {
                IWorkbook wk;
                using (FileStream fs = new FileStream(fileName, FileMode.Open, FileAccess.Read))
                {
                    wk = new XSSFWorkbook(fs);
                }
                ISheet sheet = wk.GetSheetAt(0);
                if (sheet != null)
                {
                    // Cells to the right of the header's last cell are ignored. If a cell exists
                    // at an index the table has no column for, dataRow[j] throws and the catch
                    // returns null.
                    int cellCount = sheet.GetRow(0).LastCellNum;
                    // Row 0 must exist for the width to be read, while the data starts one row
                    // after the first filled row.
                    int firstRow = sheet.FirstRowNum + 1;//跳过表头
                    int lastrow = sheet.LastRowNum;
                    for (int i = firstRow; i <= lastrow; i++)
                    {
                        IRow sheetRow = sheet.GetRow(i);
                        if (sheetRow != null)
                        {
                            DataRow dataRow = table.NewRow();
                            for (int j = Math.Max(0, (int)sheetRow.FirstCellNum); j < cellCount; j++)
                            {
                                if (sheetRow.GetCell(j) != null)
                                    dataRow[j] = sheetRow.GetCell(j).ToString();
                            }
                            table.Rows.Add(dataRow);
                        }
                    }
                }
                wk.Close();
                return table;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return null;
            }
        }

        //从配置数据写入到模板
        public static void WriteConfigToExcel(DataTable dtSource,string templatePath, string strFileName)
        {
            // Writes each row of dtSource as text cells into the sheet named "Sheet1" of the
            // template, starting at zero-based row 13, and saves the result as strFileName; the
            // template file is only read. A null table returns without writing. A missing
            // template, a missing sheet or a write failure throws to the caller.
            if (dtSource == null)
            {
                return ;
            }
            int Rows = dtSource.Rows.Count;
            IWorkbook workbook;
            using (FileStream fs = new FileStream(templatePath, FileMode.Open, FileAccess.Read))
            {
                workbook = new XSSFWorkbook(fs);
            }
            ISheet hidsheet = workbook.GetSheet("Sheet1");
            // beginRow is one-based, hence the -1 below: record r = 0 goes to row index 13, the
            // same row where Template2DataTable starts reading.
            int beginRow = 14;  //  写入数据起始行
            for (int r = 0; r < Rows; r++)
            {
                IRow dataRow = hidsheet.CreateRow(r + beginRow - 1);
                for (int i = 0; i < dtSource.Columns.Count; i++)
                {
                    // DBNull becomes an empty string through ToString, so null fields still
                    // produce a cell.
                    dataRow.CreateCell(i).SetCellValue(dtSource.Rows[r][i].ToString());
                }
            }
            // FileMode.Create replaces any existing output file without asking.
            using (FileStream fs = new FileStream(strFileName, FileMode.Create, FileAccess.Write))
            {
                workbook.Write(fs);
            }
            workbook.Close();
        }
        //保存到模板
        public static bool DataTabletoExcel(List<odtrExport> dtSource,otdrReportInfo testInfo,string template, string strFileName)
        {
            // Fills the first sheet of the report template from one odtrExport per channel plus
            // the header values in testInfo, then saves the workbook as strFileName. Target
            // positions are not fixed in code: the template's second sheet holds cell addresses
            // such as "C15", which SetCellValue resolves. Returns false on null input, on a
            // declined overwrite or on a save failure, and true once the file is written.
            if (dtSource == null)
            {
                return false;
            }
            if (template == null)
            {
                return false;
            }
            int Rows = dtSource.Count;
            // Parallel arrays indexed by record: entry i of each array holds the text for record
            // i, which is later written through the address in map entry i.
            string[] channelList = new string[Rows];//通道
            string[] portList = new string[Rows];//端口
            string[] componentList = new string[Rows];//组件
            string[] lossList = new string[Rows];//总衰减
            string[] lengthList = new string[Rows];//总长度
            string[] ratioList = new string[Rows];//氧传感器/光纤长度比
            string[] deviceList = new string[Rows];//光纤路径
            string[] eventList = new string[Rows];//事件

            string[] testFiberLenList = new string[Rows];//测试光纤1长度(km)
            string[] startPointList = new string[Rows];//起始点(km)
            string[] endPointList = new string[Rows];//结束点(km)
            string[] useFiberLenList = new string[Rows];//测试光纤长度(km)
            string[] LeftFiberLenList = new string[Rows];//尾纤/档环/延长纤等效光纤长度(km)
            string[] FiberLenList = new string[Rows];//次预备段光纤长度(km)

            for (int i = 0; i < Rows; i++)
            {
                channelList[i] = dtSource[i].channel.ToString();
                portList[i] = "";
                componentList[i] = "";
                // Both lossList and deviceList receive testDistance. lengthList has no default and
                // stays null when a record has no event rows.
                lossList[i] = dtSource[i].testDistance.ToString();
                ratioList[i] = "";
                deviceList[i] = dtSource[i].testDistance.ToString();
                eventList[i] = "";
                testFiberLenList[i] = "";
                startPointList[i] = "";
                endPointList[i] = "";
                useFiberLenList[i] = "";
                LeftFiberLenList[i] = "";
                // Only the first three event rows are used, each spreading its columns 3, 4 and 5
                // over different fields, and later event rows are ignored. Column 4 goes to
                // lengthList in all three cases, so the last row handled wins: with two event
                // rows, lengthList holds row 1's column 4.
                if(dtSource[i].odtrEventTable.Rows.Count >0)
                {
                    for (int j = 0; j < dtSource[i].odtrEventTable.Rows.Count; j++)
                    {
                        switch (j)
                        {
                            case 0:
                                {
                                    eventList[i] = dtSource[i].odtrEventTable.Rows[j][3].ToString();
                                    lengthList[i] = dtSource[i].odtrEventTable.Rows[j][4].ToString();
                                    testFiberLenList[i] = dtSource[i].odtrEventTable.Rows[j][5].ToString();
                                    break;
                                }
                            case 1:
                                {
                                    startPointList[i] = dtSource[i].odtrEventTable.Rows[j][3].ToString();
                                    lengthList[i] = dtSource[i].odtrEventTable.Rows[j][4].ToString();
                                    endPointList[i] = dtSource[i].odtrEventTable.Rows[j][5].ToString();
                                    break;
                                }
                            case 2:
                                {
                                    useFiberLenList[i] = dtSource[i].odtrEventTable.Rows[j][3].ToString();
                                    lengthList[i] = dtSource[i].odtrEventTable.Rows[j][4].ToString();
                                    LeftFiberLenList[i] = dtSource[i].odtrEventTable.Rows[j][5].ToString();
                                    break;
                                }
                        }
                    }
                }
                
                FiberLenList[i] = "";
            }
            IWorkbook workbook;
            using (FileStream fs = new FileStream(template, FileMode.Open, FileAccess.Read))
            {
                workbook = new XSSFWorkbook(fs);
            }
            // Sheet 1 is the address map and sheet 0 is the report that gets filled in and saved,
            // so the template needs at least two sheets.
            ISheet hidsheet = workbook.GetSheetAt(1);
            ISheet reportsheet = workbook.GetSheetAt(0);


            // One list per field, filled from columns 0 to 13 of the address map, in the same
            // field order as the arrays above.
            List<string> channel =new List<string>();//通道
            List<string> port = new List<string>();//端口
            List<string> component = new List<string>();//组件
            List<string> loss = new List<string>();//总衰减
            List<string> length = new List<string>();//总长度
            List<string> ratio = new List<string>();//氧传感器/光纤长度比
            List<string> device = new List<string>();//光纤路径
            List<string> eventp = new List<string>();//事件

            List<string> testFiberLen = new List<string>();//测试光纤1长度(km)
            List<string> startPoint = new List<string>();//起始点(km)
            List<string> endPoint = new List<string>();//结束(km)
            List<string> useFiberLen = new List<string>();//测试光纤长度(km)
            List<string> LeftFiberLen= new List<string>();//尾纤/档环/延长纤等效光纤长度(km)
            List<string> FiberLen = new List<string>();//次预备段光纤长度(km)

            // Reads map rows 1 to 100, so at most 100 records can be placed. Null rows add
            // nothing, so when there are gaps, list entry i is the i-th existing map row rather
            // than row i + 1.
            for (int r = 1; r < 101; r++)
            {
                IRow dataRow = hidsheet.GetRow(r);//从第二行为数据
                if(dataRow != null)
                {
                    ICell cell = dataRow.GetCell(0);
                    // An empty or missing address cell becomes string.Empty, which SetCellValue
                    // treats as "write nothing", so leaving a column blank keeps that field off
                    // the report.
                    if (cell == null || cell.ToString() == "")
                    {
                        channel.Add(string.Empty);
                    }
                    else
                    {
                        channel.Add(cell.ToString());
                    }
                    cell = dataRow.GetCell(1);
                    if (cell == null || cell.ToString() == "")
                    {
                        port.Add(string.Empty);
                    }
                    else
                    {
                        port.Add(cell.ToString());
                    }
                    cell = dataRow.GetCell(2);
                    if (cell == null || cell.ToString() == "")
                    {
                        component.Add(string.Empty);
                    }
                    else
                    {
                        component.Add(cell.ToString());
                    }
                    cell = dataRow.GetCell(3);
                    if (cell == null || cell.ToString() == "")
                    {
                        loss.Add(string.Empty);
                    }
                    else
                    {
                        loss.Add(cell.ToString());
                    }
                    cell = dataRow.GetCell(4);
                    if (cell == null || cell.ToString() == "")
                    {
                        length.Add(string.Empty);
                    }
                    else
                    {
                        length.Add(cell.ToString());
                    }
                    cell = dataRow.GetCell(5);
                    if (cell == null || cell.ToString() == "")
                    {
                        ratio.Add(string.Empty);
                    }
                    else
                    {
                        ratio.Add(cell.ToString());
                    }
                    cell = dataRow.GetCell(6);
                    if (cell == null || cell.ToString() == "")
                    {
                        device.Add(string.Empty);
                    }
                    else
                    {
                        device.Add(cell.ToString());
                    }
                    cell = dataRow.GetCell(7);
                    if (cell == null || cell.ToString() == "")
                    {
                        eventp.Add(string.Empty);
                    }
                    else
                    {
                        eventp.Add(cell.ToString());
                    }
                    cell = dataRow.GetCell(8);
                    if (cell == null || cell.ToString() == "")
                    {
                        testFiberLen.Add(string.Empty);
                    }
                    else
                    {
                        testFiberLen.Add(cell.ToString());
                    }
                    cell = dataRow.GetCell(9);
                    if (cell == null || cell.ToString() == "")
                    {
                        startPoint.Add(string.Empty);
                    }
                    else
                    {
                        startPoint.Add(cell.ToString());
                    }
                    cell = dataRow.GetCell(10);
                    if (cell == null || cell.ToString() == "")
                    {
                        endPoint.Add(string.Empty);
                    }
                    else
                    {
                        endPoint.Add(cell.ToString());
                    }
                    cell = dataRow.GetCell(11);
                    if (cell == null || cell.ToString() == "")
                    {
                        useFiberLen.Add(string.Empty);
                    }
                    else
                    {
                        useFiberLen.Add(cell.ToString());
                    }
                    cell = dataRow.GetCell(12);
                    if (cell == null || cell.ToString() == "")
                    {
                        LeftFiberLen.Add(string.Empty);
                    }
                    else
                    {
                        LeftFiberLen.Add(cell.ToString());
                    }
                    cell = dataRow.GetCell(13);
                    if (cell == null || cell.ToString() == "")
                    {
                        FiberLen.Add(string.Empty);
                    }
                    else
                    {
                        FiberLen.Add(cell.ToString());
                    }
                }
                

            }
            // Column 15 of map rows 1 to 19 holds the addresses of the report header fields, in
            // the order cableName, segmentName and so on used below. At least 11 entries are
            // needed.
            List<string> reportinfo = new List<string>();
            for(int i = 1; i < 20; i++)
            {
                // A failure reading one header address is shown and no entry is added for it, so
                // every later entry shifts up by one.
                try
                {
                    IRow cell_row = hidsheet.GetRow(i);
                    if(cell_row != null)
                    {
                        ICell cell = cell_row.GetCell(15);
                        if (cell == null || cell.ToString() == "")
                        {
                            reportinfo.Add(string.Empty);
                        }
                        else
                        {
                            reportinfo.Add(cell.ToString());
                        }
                    }
                   
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
                
            }
            // Every field list must hold at least Rows entries. With more records than existing
            // map rows, channel[i] throws ArgumentOutOfRangeException, which no catch here
            // handles.
            for (int i = 0; i < Rows; i++)
            {
                SetCellValue(channel[i], reportsheet, channelList[i]);
                SetCellValue(port[i], reportsheet, portList[i]);
                SetCellValue(component[i], reportsheet, componentList[i]);
                SetCellValue(loss[i], reportsheet, lossList[i]);
                SetCellValue(length[i], reportsheet, lengthList[i]);
                SetCellValue(ratio[i], reportsheet, ratioList[i]);
                SetCellValue(device[i], reportsheet,deviceList[i]);
                SetCellValue(eventp[i], reportsheet, eventList[i]);
                SetCellValue(testFiberLen[i], reportsheet, testFiberLenList[i]);
                SetCellValue(startPoint[i], reportsheet, startPointList[i]);
                SetCellValue(endPoint[i], reportsheet, endPointList[i]);
                SetCellValue(useFiberLen[i], reportsheet, useFiberLenList[i]);
                SetCellValue(LeftFiberLen[i], reportsheet, LeftFiberLenList[i]);
                SetCellValue(FiberLen[i], reportsheet, FiberLenList[i]);
            }
            SetCellValue(reportinfo[0], reportsheet, testInfo.cableName);
            SetCellValue(reportinfo[1], reportsheet, testInfo.segmentName);
            SetCellValue(reportinfo[2], reportsheet, testInfo.controlRoom);
            SetCellValue(reportinfo[3], reportsheet, testInfo.cableSizeLength);
            SetCellValue(reportinfo[4], reportsheet, testInfo.cableCount);          
            SetCellValue(reportinfo[5], reportsheet, testInfo.testWavelength);
            SetCellValue(reportinfo[6], reportsheet, testInfo.userName);
            SetCellValue(reportinfo[7], reportsheet, testInfo.testTime);
            SetCellValue(reportinfo[8], reportsheet, testInfo.ODFBracketSN);
            SetCellValue(reportinfo[9], reportsheet, testInfo.ODFFiberSN);
            SetCellValue(reportinfo[10], reportsheet, testInfo.OTDRModel);

            try
            {
                // An existing output file is replaced only after the user answers Yes. No returns
                // false and writes nothing.
                if (File.Exists(strFileName))
                {
                    DialogResult dr = MessageBox.Show("文件存在，是否覆盖","DALVOVO", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if(dr == DialogResult.Yes)
                    {
                        // The save runs inside the try, so any IO error is shown and turns into
                        // false.
                        File.Delete(strFileName);
                        using (FileStream fs = new FileStream(strFileName, FileMode.Create))
                        {
                            workbook.Write(fs);
                            return true;
                        }
                    }
                    else
                        return false;

                }
                using (FileStream fs = new FileStream(strFileName, FileMode.Create))
                {
                    workbook.Write(fs);
                    return true;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return false;
            }
            
        }


        //将值赋给指定单元格
        public static void SetCellValue(string cellPos, ISheet sheet,string value)
        {
            // Writes value as text into the cell at an address such as "C12". The first character
            // is the column letter and the rest is the one-based row number, so "C12" gives column
            // 'C' - 'A' = 2 and row index 11. Only single-letter columns A to Z are handled, and a
            // null or empty address writes nothing.
            if(string.IsNullOrEmpty(cellPos))
            {
                return;
            }
            char col = Convert.ToChar(cellPos.Substring(0, 1));
            int row = Convert.ToInt32(cellPos.Substring(1));
            int colint = col - 'A';
            // The row must already exist in the sheet: GetRow returns null otherwise, and the call
            // throws. Only a missing cell is created.
            ICell cell = sheet.GetRow(row - 1).GetCell(colint);
            if (cell != null)
            {
                cell.SetCellValue(value);
            }
            else
            {
                cell = sheet.GetRow(row - 1).CreateCell(colint);
                cell.SetCellValue(value);
            }


        }

        /// <summary>
        /// Reads the text of a cell addressed the same way as in SetCellValue. The row and the cell
        /// must both exist, and there is no empty-address check here.
        /// </summary>
        public static string GetCellValue(string cellPos, ISheet sheet)
        {
            char col = Convert.ToChar(cellPos.Substring(0, 1));
            int row = Convert.ToInt32(cellPos.Substring(1));
            int colint = col - 'A';
            return sheet.GetRow(row - 1).GetCell(colint).StringCellValue;


        }

        /// <summary>
        /// Writes dtSource to the first sheet of strFileName with a header row of column names, and
        /// a null table writes nothing. A new file gets a sheet named "Sheet0". For an existing
        /// file the rows are appended after its last row, unless that sheet is already past row
        /// index 10000, in which case a new workbook holding only this table replaces the file.
        /// </summary>
        public static void DataTabletoExcel(System.Data.DataTable dtSource, string strFileName)
        {
            if (dtSource == null)
            {
                return;
            }

            // Widths are measured in bytes under code page 936, where a Chinese character takes
            // two bytes and an ASCII character one, so a header "通道" counts 4 bytes.
            int[] maxColumnWidth = new int[dtSource.Columns.Count];
            foreach (DataColumn item in dtSource.Columns)
            {
                maxColumnWidth[item.Ordinal] = System.Text.Encoding.GetEncoding(936).GetBytes(item.ColumnName).Length;
            }
            for (int i = 0; i < dtSource.Rows.Count; i++)
            {
                for (int j = 0; j < dtSource.Columns.Count; j++)
                {
                    int intTemp = System.Text.Encoding.GetEncoding(936).GetBytes(dtSource.Rows[i][j].ToString()).Length;
                    if (intTemp > maxColumnWidth[j])
                    {
                        maxColumnWidth[j] = intTemp;
                    }
                }
            }
            if (!File.Exists(strFileName))
            {
                IWorkbook workbook = new XSSFWorkbook();
                ISheet sheet1 = workbook.CreateSheet("Sheet0");
                
                IRow headerRow = sheet1.CreateRow(0);
                //设置标题及格式
                ICellStyle headStyle = workbook.CreateCellStyle();
                // The header gets centered text in a 13-point font, while data cells keep the
                // default style.
                headStyle.Alignment = HorizontalAlignment.Center;
                IFont font = workbook.CreateFont();
                font.FontHeightInPoints = 13;
                ICellStyle style2 = workbook.CreateCellStyle();
                style2.Alignment = HorizontalAlignment.Center;
                style2.VerticalAlignment = VerticalAlignment.Center;
                headStyle.SetFont(font);


                //填充值
                foreach (DataColumn column in dtSource.Columns)
                {

                    headerRow.CreateCell(column.Ordinal).SetCellValue(column.ColumnName);
                    headerRow.GetCell(column.Ordinal).CellStyle = headStyle;
                    // NPOI sets widths in units of 1/256 of a character, so the 4-byte example
                    // becomes (4 + 3) * 256 = 1792, which adds three characters of padding.
                    sheet1.SetColumnWidth(column.Ordinal, (maxColumnWidth[column.Ordinal] + 3) * 256);
                }
                for (int i = 0; i < dtSource.Rows.Count; i++)
                {
                    // Data starts at row 1 because row 0 is the header.
                    IRow dataRow = sheet1.CreateRow(i + 1);
                    for (int j = 0; j < dtSource.Columns.Count; j++)
                    {
                        dataRow.CreateCell(j).SetCellValue(dtSource.Rows[i][j].ToString());
                    }
                }
                using (FileStream fs = new FileStream(strFileName, FileMode.Create))
                {
                    workbook.Write(fs);
                }
                
                workbook.Close();
            }
            else
            {
                IWorkbook workbook;
                using (FileStream fileStream = new FileStream(strFileName, FileMode.Open, FileAccess.Read))
                {
                    workbook = new XSSFWorkbook(fileStream);
                }
                ISheet sheet1 = workbook.GetSheetAt(0);
                // LastRowNum is the zero-based index of the last row, so appending at BeginRow + 1
                // continues directly after it: with rows 0 to 5 filled, the first new row is 6.
                int BeginRow = sheet1.LastRowNum;
                // Past 10000 rows the old content is not kept: the new workbook replaces the
                // loaded one and is written over strFileName, so the file then holds only a header
                // and this table.
                if(BeginRow > 10000)
                {
                    //创建一个新的sheet
                    workbook = new XSSFWorkbook();
                    sheet1 = workbook.CreateSheet("Sheet0");

                    IRow headerRow = sheet1.CreateRow(0);
                    //设置标题及格式
                    
                    ICellStyle headStyle = workbook.CreateCellStyle();
                    headStyle.Alignment = HorizontalAlignment.Center;
                    IFont font = workbook.CreateFont();
                    font.FontHeightInPoints = 13;
                 
                    ICellStyle style2 = workbook.CreateCellStyle();
                    style2.Alignment = HorizontalAlignment.Center;
                    style2.VerticalAlignment = VerticalAlignment.Center;
                    headStyle.SetFont(font);


                    //填充值
                    foreach (DataColumn column in dtSource.Columns)
                    {

                        headerRow.CreateCell(column.Ordinal).SetCellValue(column.ColumnName);
                        headerRow.GetCell(column.Ordinal).CellStyle = headStyle;
                        sheet1.SetColumnWidth(column.Ordinal, (maxColumnWidth[column.Ordinal] + 3) * 256);
                    }
                    for (int i = 0; i < dtSource.Rows.Count; i++)
                    {
                        IRow dataRow = sheet1.CreateRow(i + 1);
                        for (int j = 0; j < dtSource.Columns.Count; j++)
                        {
                            dataRow.CreateCell(j).SetCellValue(dtSource.Rows[i][j].ToString());
                        }
                    }

                }
                else
                {
                    
                    // Appended rows get no header and no width change, so the columns of the
                    // existing sheet need to match dtSource.
                    for (int i = 0; i < dtSource.Rows.Count; i++)
                    {

                        IRow dataRow = sheet1.CreateRow(i + BeginRow + 1);
                        for (int j = 0; j < dtSource.Columns.Count; j++)
                        {
                            dataRow.CreateCell(j).SetCellValue(dtSource.Rows[i][j].ToString());
                        }
                    }
                }
                
                // FileMode.Create truncates the file and writes the whole workbook back, including
                // the rows that were loaded from it.
                using (FileStream fs = new FileStream(strFileName, FileMode.Create))
                {
                    workbook.Write(fs);
                }
                
                workbook.Close();

            }
       
            
        }
     
    }
}
