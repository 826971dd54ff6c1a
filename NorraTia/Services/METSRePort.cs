/*
 * Moves tabular data between DataTables and .xlsx workbooks with NPOI's XSSF classes, all through
 * static methods that share no state. Template2DataTable reads a template's first sheet from Excel
 * row 14 into the caller's table, which is the same row where WriteConfigToExcel starts writing,
 * so a table written by one can be read back by the other. Excel2DataTable reads a header-led
 * sheet into a new table with a given schema. The report overload of DataTabletoExcel reads cell
 * addresses from a template's second sheet, places row values and test details at those addresses
 * through SetCellValue, embeds a chart image and saves the result. The two-argument overload
 * creates or extends a running log workbook. Most failures are shown in a MessageBox and reported
 * to the caller as null or false.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using NPOI.SS.UserModel;
using HorizontalAlignment = NPOI.SS.UserModel.HorizontalAlignment;
using System.Windows.Forms;
using System.IO;
using NPOI.HSSF.UserModel;
using NPOI.XSSF.UserModel;
using NorraTia.Entity;


namespace NorraTia.Services
{
    /// <summary>
    /// Stateless helper; each method opens its own workbook from a path and closes or writes it
    /// before returning.
    /// </summary>
    class METSRePort
    {
 

        /// <summary>
        /// 将excel中的数据导入到DataTable中
        /// </summary>
        /// <param name="fileName">excel文件路径</param>
        /// <param name="dt">接收数据的DataTable</param>
        /// <returns>返回的DataTable</returns>
        public static DataTable Template2DataTable(string fileName,DataTable dt)
        {
            // A missing file returns null silently, while read errors show a message and also
            // return null, so callers must treat null as failure in both cases.
            if (!File.Exists(fileName))
            {
                return null;
            }
            try
            {
                IWorkbook workbook;
                // The whole workbook is loaded into memory and the file stream is released before
                // any cell is read; a file that is not .xlsx makes the XSSFWorkbook constructor
                // throw into the catch.
                using (FileStream fs = new FileStream(fileName, FileMode.Open, FileAccess.Read))
                {
                    workbook = new XSSFWorkbook(fs);
                }
                ISheet sheet = workbook.GetSheetAt(0);
                if (sheet != null)
                {
                    // Index 13 is Excel row 14. The column count comes from that row, so it must
                    // exist; if it does not, GetRow returns null, the LastCellNum access throws,
                    // and the method returns null.
                    int start_point =13;
                    int cols = sheet.GetRow(start_point).LastCellNum;
                    // LastRowNum is the zero-based index of the last row rather than a count,
                    // which is why the loop uses <=.
                    int rowCount = sheet.LastRowNum;//总行数

                    for (int i = start_point; i <= rowCount; ++i)
                    {
                        IRow row = sheet.GetRow(i);
                        if (row == null) continue;
                        DataRow dataRow = dt.NewRow();
                        // FirstCellNum is -1 for a row with no cells, so it is clamped to 0. Cells
                        // at or beyond cols are ignored, and values are stored by ordinal, so dt
                        // needs at least cols columns or the first row throws.
                        for (int j = Math.Max(0, (int)row.FirstCellNum); j < cols; ++j)
                        {
                            if (row.GetCell(j) != null)
                                dataRow[j] = row.GetCell(j).ToString();
                        }
                        // Rows go straight into the caller's table, so an exception midway leaves
                        // the rows added so far in dt even though null is returned.
                        dt.Rows.Add(dataRow);
                    }
                }
                workbook.Close(); 
                return dt;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return null;
            }
        }

        /// <summary>
        /// 获得配方模板的当前总行数
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public static int GetRow(string fileName)
        {
            // There is no existence check or catch here, so a missing or unreadable file throws to
            // the caller.
            IWorkbook workbook;
            using (FileStream fs = new FileStream(fileName, FileMode.Open, FileAccess.Read))
            {
                workbook = new XSSFWorkbook(fs);
            }
            ISheet sheet = workbook.GetSheetAt(0);
            // The zero-based index of the last row: a sheet whose last used Excel row is 20
            // returns 19.
            int lastRow = sheet.LastRowNum;
            workbook.Close();
            return lastRow;
        }




        /// <summary>
        /// Treats the first sheet's first row as a header and returns a fresh table whose columns
        /// copy the names and types of dataTable; dataTable itself is neither filled nor changed.
        /// </summary>
        public static DataTable Excel2DataTable(string fileName,DataTable dataTable)
        {
            if (!File.Exists(fileName))
            {
                return null;
            }
            // Only the schema is copied, so rows already in dataTable never appear in the result.
            DataTable dt = new DataTable();
            for (int i = 0; i < dataTable.Columns.Count; i++)
            {
                dt.Columns.Add(dataTable.Columns[i].ColumnName, dataTable.Columns[i].DataType);
            }
            try
            {
                IWorkbook workbook;
                using (FileStream fs = new FileStream(fileName, FileMode.Open, FileAccess.Read))
                {
                    workbook = new XSSFWorkbook(fs);
                }
                ISheet sheet = workbook.GetSheetAt(0);
                if(sheet != null)
                {
                    // The width comes from row 0. Cells further right in later rows are dropped,
                    // and shorter rows leave their trailing columns unset.
                    int cols = sheet.GetRow(0).LastCellNum;
                    // Skips the header row; when the sheet's first used row is 0, this matches the
                    // row that cols was taken from.
                    int start_point = sheet.FirstRowNum + 1;
                    int rowCount = sheet.LastRowNum;//总行数

                    for(int i = start_point; i <= rowCount; i++)
                    {
                        IRow row = sheet.GetRow(i);
                        if (row == null) continue;
                        DataRow dataRow = dt.NewRow();
                        // Each value is stored as the cell's text by column ordinal, with the same
                        // -1 clamp on FirstCellNum as in Template2DataTable.
                        for(int j = Math.Max(0, (int)row.FirstCellNum);j < cols; j++)
                        {
                            if (row.GetCell(j) != null)
                                dataRow[j] = row.GetCell(j).ToString();
                        }
                        dt.Rows.Add(dataRow);

                    }
                }
                workbook.Close();
                return dt;
            }
            catch(Exception ex)
            {
                MessageBox.Show(ex.Message);
                return null;
            }
        }

        /// <summary>
        /// 将DataTable中的数据导入到excel中
        /// </summary>
        /// <param name="dtSource">要导入的数据集合</param>
        /// <param name="templatePath">excel模板存放的路径</param>
        /// <param name="strFileName">存放的新文件位置</param>
        public static void WriteConfigToExcel(DataTable dtSource, string templatePath,string strFileName)
        {
            // A null table returns without writing. There is no catch, so a missing template or an
            // I/O error throws to the caller.
            if (dtSource == null)
            {
                return;
            }
            int rows = dtSource.Rows.Count;
            using (FileStream fs = new FileStream(templatePath, FileMode.Open, FileAccess.Read))
            {
                IWorkbook wk = new XSSFWorkbook(fs);
                // The sheet is looked up by name; if the template has no sheet named Sheet1, ws is
                // null and the first CreateRow throws.
                ISheet ws = wk.GetSheet("Sheet1");
                int start_point = 14;
                for(int i = 0; i < rows; i ++)
                {
                    // Table row i lands at index i+13, which is Excel row i+14: row 0 goes to row
                    // 14, matching Template2DataTable's start point.
                    IRow row = ws.CreateRow(i + start_point - 1);
                    for(int j = 0; j < dtSource.Columns.Count; j++)
                    {
                        // Every value is written as text through ToString, so numbers become
                        // string cells and DBNull becomes an empty string.
                        row.CreateCell(j).SetCellValue(dtSource.Rows[i][j].ToString());
                    }
                }
                // The output is overwritten without asking. The template stream is still open at
                // this point with read-only sharing, so an output path equal to templatePath fails
                // to open.
                using(FileStream f = new FileStream(strFileName, FileMode.Create, FileAccess.Write))
                {
                    wk.Write(f);
                }
                wk.Close();
            }
        }

        /// <summary>
        /// 将DataTable导入到新的excel文件中
        /// </summary>
        /// <param name="dtSource"></param>
        /// <param name="test"></param>
        /// <param name="template"></param>
        /// <param name="strFileName"></param>
        /// <returns></returns>
        public static bool DataTabletoExcel(DataTable dtSource, TestInfoModel test, string template, string strFileName)
        {
            // Returns false without a message for a null table or template path; test is not
            // checked, and a null test throws when its fields are read later.
            if (dtSource == null)
            {
                return false;
            }
            if (template == null)
            {
                return false;
            }
            // dtSource must have every column named below; a missing name throws before any try
            // block, so the exception reaches the caller.
            int rowCount = dtSource.Rows.Count;
            string[] channels = new string[rowCount];
            string[] waveLengths = new string[rowCount];
            string[] powers = new string[rowCount];
            string[] powerUpLimits = new string[rowCount];
            string[] powerLowerLimits = new string[rowCount];
            string[] temperatures = new string[rowCount];
            string[] temperatureUpLimits = new string[rowCount];
            string[] temperatureLowLimits = new string[rowCount];
            string[] testTimes = new string[rowCount];
            string[] testResults = new string[rowCount];
            //获得本下载数据的上下限

           
            for (int i = 0; i < rowCount; i++)
            {
                channels[i] = dtSource.Rows[i]["channel"].ToString();
                waveLengths[i] = dtSource.Rows[i]["waveLength"].ToString();
                powers[i] = dtSource.Rows[i]["power"].ToString();
                powerUpLimits[i] = dtSource.Rows[i]["powerUpLimit"].ToString();
                powerLowerLimits[i] = dtSource.Rows[i]["powerLowerLimit"].ToString();
                temperatures[i] = dtSource.Rows[i]["temperature"].ToString();
                temperatureUpLimits[i] = dtSource.Rows[i]["temperatureUpLimit"].ToString();
                temperatureLowLimits[i] = dtSource.Rows[i]["temperatureLowLimit"].ToString();
                testTimes[i] = dtSource.Rows[i]["testTime"].ToString();
                // Cuts the text to 32000 characters, which keeps it under Excel's limit of 32,767
                // characters per cell.
                if(dtSource.Rows[i]["testResults"].ToString().Length > 32000)
                    testResults[i] = dtSource.Rows[i]["testResults"].ToString().Substring(0, 32000);
                else
                    testResults[i] = dtSource.Rows[i]["testResults"].ToString();

                

            }
            IWorkbook wk;
            // The template is opened outside any try, so a missing template throws to the caller
            // rather than returning false.
            using (FileStream fs = new FileStream(template, FileMode.Open, FileAccess.Read))
            {
                wk = new XSSFWorkbook(fs);
            }

            // The second sheet holds the address table, and the first sheet is the one that gets
            // filled.
            ISheet sheet1 = wk.GetSheetAt(1);
            ISheet sheet = wk.GetSheetAt(0);
            List<string> channel_list = new List<string>() { };
            List<string> wavelength_lists = new List<string>() { };
            List<string> power_lists = new List<string>() { };
            List<string> powerLowerLimit_lists = new List<string>() { };
            List<string> powerUpLimit_lists = new List<string>() { };
            List<string> temperature_lists = new List<string>() { };
            List<string> temperatureLowLimit_lists = new List<string>() { };
            List<string> temperatureUpLimit_lists = new List<string>() { };
            List<string> testTime_lists = new List<string>() { };
            List<string> testInfos_lists = new List<string>() { };
            // Rows 1 to 49 of the address sheet give, in columns A to J, the target cell address
            // for each field of one data row, such as "C15". Row 0 is skipped as a header. Null
            // rows are skipped without adding entries, so list index i is the i-th existing row,
            // not sheet row i+1.
            for (int i = 1; i < 50; i++)
            {
                IRow row = sheet1.GetRow(i);
                if (row != null)
                {
                    ICell cell = row.GetCell(0);
                    // An empty address becomes an empty string, which SetCellValue ignores, so
                    // that field is simply not written for that row.
                    if (cell == null || cell.ToString() == "")
                    {
                        channel_list.Add(string.Empty);
                    }
                    else
                    {
                        channel_list.Add(cell.ToString());
                    }
                    cell = row.GetCell(1);
                    if (cell == null || cell.ToString() == "")
                    {
                        wavelength_lists.Add(string.Empty);
                    }
                    else
                    {
                        wavelength_lists.Add(cell.ToString());
                    }
                    cell = row.GetCell(2);
                    if (cell == null || cell.ToString() == "")
                    {
                        power_lists.Add(string.Empty);
                    }
                    else
                    {
                        power_lists.Add(cell.ToString());
                    }
                    cell = row.GetCell(3);
                    if (cell == null || cell.ToString() == "")
                    {
                        powerLowerLimit_lists.Add(string.Empty);
                    }
                    else
                    {
                        powerLowerLimit_lists.Add(cell.ToString());
                    }
                    cell = row.GetCell(4);
                    if (cell == null || cell.ToString() == "")
                    {
                        powerUpLimit_lists.Add(string.Empty);
                    }
                    else
                    {
                        powerUpLimit_lists.Add(cell.ToString());
                    }
                    cell = row.GetCell(5);
                    if (cell == null || cell.ToString() == "")
                    {
                        temperature_lists.Add(string.Empty);
                    }
                    else
                    {
                        temperature_lists.Add(cell.ToString());
                    }
                    cell = row.GetCell(6);
                    if (cell == null || cell.ToString() == "")
                    {
                        temperatureLowLimit_lists.Add(string.Empty);
                    }
                    else
                    {
                        temperatureLowLimit_lists.Add(cell.ToString());
                    }
                    cell = row.GetCell(7);
                    if (cell == null || cell.ToString() == "")
                    {
                        temperatureUpLimit_lists.Add(string.Empty);
                    }
                    else
                    {
                        temperatureUpLimit_lists.Add(cell.ToString());
                    }
                    cell = row.GetCell(8);
                    if (cell == null || cell.ToString() == "")
                    {
                        testInfos_lists.Add(string.Empty);
                    }
                    else
                    {
                        testInfos_lists.Add(cell.ToString());
                    }
                    cell = row.GetCell(9);
                    if (cell == null || cell.ToString() == "")
                    {
                        testTime_lists.Add(string.Empty);
                    }
                    else
                    {
                        testTime_lists.Add(cell.ToString());
                    }
                }
            }
            List<string> testInfo = new List<string>() { };
            // Column L of rows 0 to 19 lists addresses for the report header, and this loop
            // includes row 0. Only the first eight entries are used, in the order set below.
            for (int i = 0; i < 20; i++)
            {
                try
                {
                    IRow row = sheet1.GetRow(i);
                    if (row != null)
                    {
                        ICell cell = row.GetCell(11);
                        if (cell == null || cell.ToString() == "")
                        {
                            testInfo.Add(string.Empty);
                        }
                        else
                        {
                            testInfo.Add(cell.ToString());
                        }
                    }
                }
                catch(Exception ex)
                {
                    MessageBox.Show(ex.Message);
                    return false;
                }
            }
            // The address lists hold at most 49 entries, so more data rows than mapped rows throws
            // ArgumentOutOfRangeException. That happens outside any try and reaches the caller.
            for(int i=0; i<rowCount; i ++)
            {
                SetCellValue(channel_list[i], sheet, channels[i]); SetCellValue(wavelength_lists[i], sheet, waveLengths[i]); SetCellValue(power_lists[i], sheet, powers[i]); SetCellValue(powerLowerLimit_lists[i], sheet, powerLowerLimits[i]); SetCellValue(powerUpLimit_lists[i], sheet, powerUpLimits[i]);
                SetCellValue(temperature_lists[i], sheet, temperatures[i]); SetCellValue(temperatureLowLimit_lists[i], sheet, temperatureLowLimits[i]); SetCellValue(temperatureUpLimit_lists[i], sheet, temperatureUpLimits[i]); SetCellValue(testInfos_lists[i], sheet, testResults[i]); SetCellValue(testTime_lists[i], sheet, testTimes[i]);

            }
            // Needs at least eight existing rows in column L's range, or indexing testInfo throws
            // to the caller.
            SetCellValue(testInfo[0], sheet, test.ProductNum);
            SetCellValue(testInfo[1], sheet, test.ProductName);
            SetCellValue(testInfo[2], sheet, test.SerialNum);
            SetCellValue(testInfo[3], sheet, test.OrderNum);
            SetCellValue(testInfo[4], sheet, test.BurnInTime);
            SetCellValue(testInfo[5], sheet, test.IntervalTime);
            SetCellValue(testInfo[6], sheet, test.Oper);
            // The report timestamp is the time of export, formatted with the current culture.
            SetCellValue(testInfo[7], sheet, DateTime.Now.ToString());
            //获得当前曲线 缓存中保存当前的曲线图片 用于打印
            


            try
            {
                // The chart image is read from temp\data.png under the process's current
                // directory, not the executable's folder. If it is missing, the exception is
                // caught, a message is shown, and nothing is saved.
                FileStream fs = File.OpenRead(Environment.CurrentDirectory + "\\"+"temp\\data.png");
                //图片长度
                int length = (int)fs.Length;
                //创建存放图片大小的数组
                byte[] buffer = new byte[length];
                fs.Read(buffer, 0, length);
                int imageIndex = wk.AddPicture(buffer, PictureType.PNG);
                IDrawing drawing = sheet.CreateDrawingPatriarch();
                // The anchor spans zero-based columns 0 to 11 and rows 6 to 7, so the picture is
                // stretched between cell A7 and the top-left corner of L8 on the filled sheet.
                IClientAnchor anchor = new XSSFClientAnchor(0, 0, 0, 0, 0, 6, 11, 7);
                drawing.CreatePicture(anchor, imageIndex);
                fs.Close();
                // An existing file is replaced only after the user confirms; answering No returns
                // false with nothing written.
                if (File.Exists(strFileName))
                {
                    if (MessageBox.Show("文件存在，是否覆盖", "DALVOVO", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        File.Delete(strFileName);
                        using (FileStream f = new FileStream(strFileName, FileMode.Create))
                        {
                            wk.Write(f);
                            // Returning inside the using block still disposes the stream, so the
                            // file is complete when true comes back.
                            return true;
                        }
                    }
                    return false;

                }
                else
                {
                    using (FileStream f = new FileStream(strFileName, FileMode.Create))
                    {
                        wk.Write(f);
                        return true;

                    }
                }
            }
            catch(Exception ex)
            {
                MessageBox.Show(ex.Message);
                return false;
            }


        }
        /// <summary>
        /// 设置单元格的内容
        /// </summary>
        /// <param name="cellPos"></param>
        /// <param name="sheet"></param>
        /// <param name="value"></param>
        public static void SetCellValue(string cellPos,ISheet sheet,string value)
        {
            // An empty or null address means the field has no place in the template, so nothing is
            // written.
            if (string.IsNullOrEmpty(cellPos))
            {
                return; 
            }
            // The first character is the column letter and the rest is the one-based row. For
            // "C15", colNum = 'C' - 'A' = 2 and the row index is 14. Only single uppercase letters
            // A to Z work: for "AA3", parsing "A3" as a number throws FormatException.
            char colStr = Convert.ToChar(cellPos.Substring(0,1));
            int rowNum = Convert.ToInt32(cellPos.Substring(1));
            int colNum = colStr - 'A';
            // The target row must already exist in the sheet. A missing row gives null from
            // GetRow, and the call throws. A missing cell in an existing row is created.
            ICell cell = sheet.GetRow(rowNum-1).GetCell(colNum);
            if(cell != null)
            {
                // Replacing the value of an existing cell keeps the formatting the template gave
                // it.
                cell.SetCellValue(value);
            }
            else
            {
                cell = sheet.GetRow(rowNum - 1).CreateCell(colNum);
                cell.SetCellValue(value);
            }

        }
        public static string GetCellValue(string cellPos, ISheet sheet)
        {
            // Uses the same address parsing as SetCellValue; nothing is null-checked, so the row
            // and the cell must both exist.
            char colStr = Convert.ToChar(cellPos.Substring(0, 1));
            int rowNum = Convert.ToInt32(cellPos.Substring(1));
            int colNum = colStr - 'A';
            ICell cell = sheet.GetRow(rowNum - 1).GetCell(colNum);
            return cell.StringCellValue;
        }

        /// <summary>
        /// 将DataTable中的数据导入到新的excel文件中
        /// </summary>
        /// <param name="dtSource"></param>
        /// <param name="strFileName"></param>
        public static void DataTabletoExcel(DataTable dtSource, string strFileName)
        {
            if (dtSource == null)
            {
                return;
            }
            //计算每列宽度
            int[] colwidth = new int[dtSource.Columns.Count];
            foreach (DataColumn item in dtSource.Columns)
            {
                // Widths are measured in code page 936 bytes, so a Chinese character counts 2 and
                // an ASCII character 1: "温度" gives 4 and "abc" gives 3.
                colwidth[item.Ordinal] = Encoding.GetEncoding(936).GetBytes(item.ColumnName).Length;
            }
            // Each column's width ends up as the byte length of its longest value, header
            // included.
            for (int i = 0; i < dtSource.Rows.Count; i++)
            {
                for (int j = 0; j < dtSource.Columns.Count; j++)
                {
                    int intTemp = Encoding.GetEncoding(936).GetBytes(dtSource.Rows[i][j].ToString()).Length;
                    if (intTemp > colwidth[j])
                    {
                        colwidth[j] = intTemp;
                    }
                }
            }
            IWorkbook wk;
            ISheet sheet;
            FileStream fs;
            // No file yet, so a new workbook is built with a header row followed by the data.
            if (!File.Exists(strFileName))
            {
                wk = new XSSFWorkbook();
                sheet = wk.CreateSheet("Sheet0");
                IRow headerRow = sheet.CreateRow(0);
                // The header style centers the text and uses a 13-point font, applied cell by cell
                // in the column loop below.
                ICellStyle HeadercellStyle = wk.CreateCellStyle();
                HeadercellStyle.Alignment = HorizontalAlignment.Center;
                IFont HeadercellFont = wk.CreateFont();
                HeadercellFont.FontHeightInPoints = 13;

                ICellStyle DatacellStyle = wk.CreateCellStyle();
                DatacellStyle.Alignment = HorizontalAlignment.Center;
                DatacellStyle.VerticalAlignment = VerticalAlignment.Center;
                HeadercellStyle.SetFont(HeadercellFont);

                foreach (DataColumn column in dtSource.Columns)
                {
                    //写标题
                    headerRow.CreateCell(column.Ordinal).SetCellValue(column.ColumnName);
                    headerRow.GetCell(column.Ordinal).CellStyle = HeadercellStyle;
                    //设置列宽
                    sheet.SetColumnWidth(column.Ordinal, (colwidth[column.Ordinal] + 3) * 256);
                }
                //创建单元格并写值

                for (int i = 0; i < dtSource.Rows.Count; i++)
                {
                    // Data starts at row index 1, directly under the header.
                    IRow dataRow = sheet.CreateRow(i + 1);
                    for (int j = 0; j < dtSource.Columns.Count; j++)
                    {
                        dataRow.CreateCell(j).SetCellValue(dtSource.Rows[i][j].ToString());
                    }
                }
            }
            else
            {
                using (fs = new FileStream(strFileName, FileMode.Open, FileAccess.Read))
                {
                    wk = new XSSFWorkbook(fs);
                }
                sheet = wk.GetSheetAt(0);
                int lastRow = sheet.LastRowNum;
                // A log past row index 10000 is not extended. A new workbook with a fresh header
                // and only the current rows replaces it when written below, so the earlier rows
                // are dropped from the file.
                if (lastRow > 10000)
                {
                    wk = new XSSFWorkbook();
                    sheet = wk.CreateSheet("Sheet0");
                    IRow headerRow = sheet.CreateRow(0);
                    ICellStyle HeadercellStyle = wk.CreateCellStyle();
                    HeadercellStyle.Alignment = HorizontalAlignment.Center;
                    IFont HeadercellFont = wk.CreateFont();
                    HeadercellFont.FontHeightInPoints = 13;

                    ICellStyle DatacellStyle = wk.CreateCellStyle();
                    DatacellStyle.Alignment = HorizontalAlignment.Center;
                    DatacellStyle.VerticalAlignment = VerticalAlignment.Center;
                    HeadercellStyle.SetFont(HeadercellFont);

                    foreach (DataColumn column in dtSource.Columns)
                    {
                        //写标题
                        headerRow.CreateCell(column.Ordinal).SetCellValue(column.ColumnName);
                        headerRow.GetCell(column.Ordinal).CellStyle = HeadercellStyle;
                        //设置列宽
                        sheet.SetColumnWidth(column.Ordinal, (colwidth[column.Ordinal] + 3) * 256);
                    }
                    //创建单元格并写值

                    for (int i = 0; i < dtSource.Rows.Count; i++)
                    {
                        IRow dataRow = sheet.CreateRow(i + 1);
                        for (int j = 0; j < dtSource.Columns.Count; j++)
                        {
                            dataRow.CreateCell(j).SetCellValue(dtSource.Rows[i][j].ToString());
                        }
                    }

                }
                else
                {
                    for (int i = 0; i < dtSource.Rows.Count; i++)
                    {
                        // Appends right after the last row: with lastRow 57, the first new row
                        // goes to index 58. No header is added and column widths are left as they
                        // were, so the columns must match the existing header.
                        IRow dataRow = sheet.CreateRow(i + lastRow + 1);
                        for (int j = 0; j < dtSource.Columns.Count; j++)
                        {
                            dataRow.CreateCell(j).SetCellValue(dtSource.Rows[i][j].ToString());
                        }
                    }
                }
            }
            //写Excel
            // FileMode.Create truncates the file, so the whole workbook is written again each
            // time, including in append mode.
            using (fs = new FileStream(strFileName, FileMode.Create))
            {
                // The workbook built or loaded above is saved to the same path in every branch.
                wk.Write(fs);
            }
            wk.Close();
        }
    }
}
