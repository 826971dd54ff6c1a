/*
 * Moves tabular data between DataTables and .xlsx workbooks with NPOI, through static methods that
 * share no state. Each method loads its workbook fully from a FileStream that is closed before the
 * sheet is used, so any save goes through a new stream. Template2DataTable reads from row index
 * 13, which is the first row WriteConfigToExcel fills, so a table written by one can be read back
 * by the other. Excel2DataTable instead reads a sheet that has a header row. The report overload
 * of DataTabletoExcel fills a template whose second sheet lists A1-style target addresses, writing
 * through SetCellValue; the two-argument overload appends rows to a growing log workbook.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Windows.Forms;
using NPOI.SS.UserModel;
using System.IO.Compression;
using NPOI.XSSF.UserModel;
using NorraTia.Entity;
using NorraTia.Compass;

namespace NorraTia.Services
{
    class DWDMRePort
    {
        /// <summary>
        /// Fills the caller's dt in place and also returns it, taking every cell of rows 13 to
        /// LastRowNum on the first sheet as its string form. Returns null when the file is missing,
        /// or after showing a message box on any failure; rows added before a failure stay in dt
        /// because it is the caller's object.
        /// </summary>
        public static System.Data.DataTable Template2DataTable(string fileName, System.Data.DataTable dt)
        {
            if (!File.Exists(fileName))
            {
                return null;
            }

            try
            {
                IWorkbook book;
                using (FileStream fs = new FileStream(fileName, FileMode.Open, FileAccess.Read))
                {
                    book = new XSSFWorkbook(fs);
                }

                ISheet wsheet = book.GetSheetAt(0);

                if (wsheet != null)
                {
                    int getRowPlace = 13;
                    int cellPlace = wsheet.GetRow(getRowPlace).LastCellNum;
                    for (int j = wsheet.LastRowNum, k = getRowPlace; k <= j; k++)
                    {
                        // Rows that were never created within the range are skipped, not added as
                        // empty DataRows, so dt can have fewer rows than the range spans.
                        IRow row = wsheet.GetRow(k);
                        if (row != null)
                        {
                            DataRow dr = dt.NewRow();
                            // Cells at or past row 13's cell count are ignored. dt needs at least
                            // that many columns, or the whole read fails. Cells left of a row's
                            // first cell stay DBNull, and a row without cells (FirstCellNum -1)
                            // gives a row of DBNull.
                            for (int q = Math.Max(0, (int)row.FirstCellNum); q < cellPlace; q++)
                            {
                                if (row.GetCell(q) != null)
                                    dr[q] = row.GetCell(q).ToString();
                            }
                            dt.Rows.Add(dr);
                        }

                    }
                }
                book.Close();
                return dt;
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
                return null;
            }
        }
        /// <summary>
        /// 获取行数
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public static int GetRow(string fileName)
        {
            IWorkbook book;
            // There is no existence check here, so a missing file throws from this FileStream
            // straight to the caller.
            using (FileStream fs = new FileStream(fileName, FileMode.Open, FileAccess.Read))
            {
                book = new XSSFWorkbook(fs);
            }
            ISheet wsheet = book.GetSheetAt(0);           
             // LastRowNum is the zero-based index of the last row, so a sheet that uses rows 0 to
             // 20 yields 20.
             int j = wsheet.LastRowNum;
            book.Close();
            return j;
        }



        /// <summary>
        /// Builds and returns a new table with dataTable's column names and types; dataTable itself
        /// gets no rows. The first used row of the first sheet is treated as the header and
        /// skipped. Returns null on a missing file, or after a message box on any failure.
        /// </summary>
        public static System.Data.DataTable Excel2DataTable(string fileName, System.Data.DataTable dataTable)
        {
            if (!File.Exists(fileName))
            {
                return null;
            }
            System.Data.DataTable dt = new System.Data.DataTable();
            for (int i = 0; i < dataTable.Columns.Count; i++)
            {
                dt.Columns.Add(dataTable.Columns[i].ColumnName, dataTable.Columns[i].DataType);
            }

            try
            {
                IWorkbook book;
                using (FileStream fs = new FileStream(fileName, FileMode.Open, FileAccess.Read))
                {
                    book = new XSSFWorkbook(fs);
                }

                ISheet wsheet = book.GetSheetAt(0);

                if (wsheet != null)
                {
                    // The number of columns read is set by row index 0, while data starts one row
                    // after FirstRowNum. For a sheet whose header A to F sits in row 0, columns 0
                    // to 5 are read from row 1 onward.
                    int cellPlace = wsheet.GetRow(0).LastCellNum;
                    int firstDataRow = wsheet.FirstRowNum + 1;
                    for (int j = wsheet.LastRowNum, k = firstDataRow; k <= j; k++)
                    {
                        IRow row = wsheet.GetRow(k);
                        if (row != null)
                        {
                            DataRow dr = dt.NewRow();
                            // Each value is assigned as a string. A string the target column's
                            // type cannot take throws, and that ends the whole read in the catch.
                            for (int q = Math.Max(0, (int)row.FirstCellNum); q < cellPlace; q++)
                            {
                                if (row.GetCell(q) != null)
                                    dr[q] = row.GetCell(q).ToString();
                            }
                            dt.Rows.Add(dr);
                        }

                    }
                }
                book.Close();
                return dt;
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
                return null;
            }
        }
        /// <summary>
        /// Writes every dtSource cell as text into the sheet named "Sheet1" of the template, then
        /// saves the result to strFileName, leaving the template file unchanged. A null dtSource
        /// does nothing. Nothing here catches, so file or sheet errors reach the caller.
        /// </summary>
        public static void WriteConfigToExcel(System.Data.DataTable dtSource, string templatePath, string strFileName)
        {
            if (dtSource == null)
            {
                return;
            }
            //获取所有行列数
            int rowCount = dtSource.Rows.Count;
            //加载excel模板
            IWorkbook book;
            using (FileStream fs = new FileStream(templatePath, FileMode.Open, FileAccess.Read))
            {
                book = new XSSFWorkbook(fs);
            }

            //获取要编辑的工作表
            ISheet sheet = book.GetSheet("Sheet1");

            //数据起始插入行
            int startRow = 14;
            //插入数据
            for (int r = 0; r < rowCount; r++)
            {
                // startRow is 1-based, so DataTable row 0 goes to sheet row index 13, the row
                // Template2DataTable starts from, and DataTable row 2 goes to index 15.
                IRow row = sheet.CreateRow(r + startRow - 1);
                for (int c = 0; c < dtSource.Columns.Count; c++)
                {
                    // DBNull values become empty strings through ToString.
                    row.CreateCell(c).SetCellValue(dtSource.Rows[r][c].ToString());
                }
            }
            // FileMode.Create overwrites any existing output file.
            using (FileStream fs = new FileStream(strFileName, FileMode.Create, FileAccess.Write))
            {
                book.Write(fs);
            }
            book.Close();
        }

        /// <summary>
        /// Produces a report workbook from the template by writing dtSource's measurement rows and
        /// the header details into the first sheet. The target positions come from the second
        /// sheet. A chart image is then placed and the result is saved to strFileName. Returns true
        /// once the file is written, and false for a null dtSource or template, when the user
        /// declines to overwrite, or when an exception occurs inside the try blocks.
        /// </summary>
        public static bool DataTabletoExcel(System.Data.DataTable dtSource, TestInfoModel test, string template, string strFileName, string printer, bool enable, BatchFilesOptionSet batchFilesOptionSet, string[] TerminalInfo, string[] TestInfo, string[] GeneralInfo, string[] ABCount)
        {
            if (dtSource == null)
            {
                return false;
            }
            if (template == null)
            {
                return false;
            }
            //获取所有行列数
            int rowCount = dtSource.Rows.Count;

            string[] sn = new string[rowCount];
            string[] eventID = new string[rowCount];
            string[] distance = new string[rowCount];
            string[] segment = new string[rowCount];
            string[] loss = new string[rowCount];
            string[] eventloss = new string[rowCount];
            string[] reflectloss = new string[rowCount];
            string[] linkloss = new string[rowCount];
            string[] time = new string[rowCount];


            // dtSource must have columns named sn, event, distance, segment, loss, eventloss,
            // reflectloss, linkloss and time. A missing one throws here, outside any catch, to the
            // caller.
            for (int i = 0; i < rowCount; i++)
            {
                sn[i] = dtSource.Rows[i]["sn"].ToString();
                eventID[i] = dtSource.Rows[i]["event"].ToString();
                distance[i]= dtSource.Rows[i]["distance"].ToString();
                segment[i] = dtSource.Rows[i]["segment"].ToString();
                loss[i] = dtSource.Rows[i]["loss"].ToString();
                eventloss[i] = dtSource.Rows[i]["eventloss"].ToString();
                reflectloss[i] = dtSource.Rows[i]["reflectloss"].ToString();
                linkloss[i] = dtSource.Rows[i]["linkloss"].ToString();
                time[i] = dtSource.Rows[i]["time"].ToString();
            }
            IWorkbook book;
            using (FileStream fs = new FileStream(template, FileMode.Open, FileAccess.Read))
            {
                book = new XSSFWorkbook(fs);
            }
            // Sheet index 1 is the address map and sheet index 0 is the page that gets filled. A
            // template with fewer than two sheets throws here to the caller.
            ISheet sheet_2 = book.GetSheetAt(1);
            ISheet sheet_1 = book.GetSheetAt(0);

            List<string> snl = new List<string>();
            List<string> eventl = new List<string>();
            List<string> distancel = new List<string>();
            List<string> segmentl = new List<string>();
            List<string> lossl = new List<string>();
            List<string> eventlossl = new List<string>();
            List<string> reflectlossl = new List<string>();
            List<string> linklossl = new List<string>();
            List<string> timel = new List<string>();


            List<string> nameList = new List<string>();
            //表格列中的数据写入到list中
            //第一个表
            for (int i = 1; i < 50; i++)
            {
                // Rows 1 to 49 of the map give, in columns A to I, the target address of each
                // field of one measurement row. If map row 1 holds "B20" in column C, the first
                // DataTable row's distance is written to B20 of the first sheet. Missing map rows
                // are skipped, so the n-th list entry comes from the n-th existing row, and
                // dtSource may have no more rows than exist here or the indexing below throws.
                // Empty map cells become empty entries, which SetCellValue ignores.
                IRow row = sheet_2.GetRow(i);
                if (row != null)
                {
                    if (row.GetCell(0) == null || row.GetCell(0).ToString() == "")
                        snl.Add(string.Empty);
                    else
                        snl.Add(row.GetCell(0).ToString());
                    if (row.GetCell(1) == null || row.GetCell(1).ToString() == "")
                        eventl.Add(string.Empty);
                    else
                        eventl.Add(row.GetCell(1).ToString());
                    if (row.GetCell(2) == null || row.GetCell(2).ToString() == "")
                        distancel.Add(string.Empty);
                    else
                        distancel.Add(row.GetCell(2).ToString());

                    if (row.GetCell(3) == null || row.GetCell(3).ToString() == "")
                        segmentl.Add(string.Empty);
                    else
                        segmentl.Add(row.GetCell(3).ToString());
                    if (row.GetCell(4) == null || row.GetCell(4).ToString() == "")
                        lossl.Add(string.Empty);
                    else
                        lossl.Add(row.GetCell(4).ToString());
                    if (row.GetCell(5) == null || row.GetCell(5).ToString() == "")
                        eventlossl.Add(string.Empty);
                    else
                        eventlossl.Add(row.GetCell(5).ToString());
                    if (row.GetCell(6) == null || row.GetCell(6).ToString() == "")
                        reflectlossl.Add(string.Empty);
                    else
                        reflectlossl.Add(row.GetCell(6).ToString());
                    if (row.GetCell(7) == null || row.GetCell(7).ToString() == "")
                        linklossl.Add(string.Empty);
                    else
                        linklossl.Add(row.GetCell(7).ToString());
                    if (row.GetCell(8) == null || row.GetCell(8).ToString() == "")
                        timel.Add(string.Empty);
                    else
                        timel.Add(row.GetCell(8).ToString());

                }

            }
            //第二个表
            for (int i = 0; i < 33; i++)
            {
                // Column K (index 10) of map rows 0 to 32 holds the 33 addresses used below, in
                // order. A missing map row shortens nameList, and then the fixed indexes below
                // throw to the caller.
                try {
                    IRow row = sheet_2.GetRow(i);
                    if (row != null)
                    {
                        ICell cell = row.GetCell(10);                      
                        if (cell == null || cell.ToString() == "")
                            nameList.Add(string.Empty);
                        else
                            nameList.Add(cell.ToString());

                    }
                }
                catch (Exception e)
                {
                    MessageBox.Show(e.Message);
                    return false;
                }
            }


            // List entry i pairs with DataTable row i, so each field of each measurement row lands
            // at its own mapped cell.
            for (int i = 0; i < rowCount; i++)
            {
                SetCellValue(snl[i], sheet_1, sn[i]);
                SetCellValue(eventl[i], sheet_1, eventID[i]);
                SetCellValue(distancel[i], sheet_1, distance[i]);
                SetCellValue(segmentl[i], sheet_1, segment[i]);
                SetCellValue(lossl[i], sheet_1, loss[i]);
                SetCellValue(eventlossl[i], sheet_1, eventloss[i]);
                SetCellValue(reflectlossl[i], sheet_1, reflectloss[i]);
                SetCellValue(linklossl[i], sheet_1, linkloss[i]);
                SetCellValue(timel[i], sheet_1, time[i]);
            }

            //write Name
            SetCellValue(nameList[0], sheet_1, batchFilesOptionSet.FibreIDEnable ? batchFilesOptionSet.FibreID : "");
            // Entries 0 to 5 take the batch options. A disabled option writes an empty string,
            // which blanks that template cell.
            SetCellValue(nameList[1], sheet_1, batchFilesOptionSet.CableIDEnable ? batchFilesOptionSet.CableID : "");
            SetCellValue(nameList[2], sheet_1, batchFilesOptionSet.FibreTypeEnable ? batchFilesOptionSet.FibreType : "");
            SetCellValue(nameList[3], sheet_1, batchFilesOptionSet.StartPointEnable ? batchFilesOptionSet.StartPoint : "");
            SetCellValue(nameList[4], sheet_1, batchFilesOptionSet.EndPointEnable ? batchFilesOptionSet.EndPoint : "");
            SetCellValue(nameList[5], sheet_1, batchFilesOptionSet.OperatorEnable ? batchFilesOptionSet.Operator : "");

            // Entries 6 to 10 take TerminalInfo[0..4], 11 to 14 take TestInfo[0..3], 15 to 25 take
            // GeneralInfo[0..10] and 26 to 32 take ABCount[0..6]. A shorter array throws to the
            // caller, since none of this is inside a try.
            SetCellValue(nameList[6], sheet_1, TerminalInfo[0]);
            SetCellValue(nameList[7], sheet_1, TerminalInfo[1]);
            SetCellValue(nameList[8], sheet_1, TerminalInfo[2]);
            SetCellValue(nameList[9], sheet_1, TerminalInfo[3]);
            SetCellValue(nameList[10], sheet_1, TerminalInfo[4]);

            SetCellValue(nameList[11], sheet_1, TestInfo[0]);
            SetCellValue(nameList[12], sheet_1, TestInfo[1]);
            SetCellValue(nameList[13], sheet_1, TestInfo[2]);
            SetCellValue(nameList[14], sheet_1, TestInfo[3]);

            SetCellValue(nameList[15], sheet_1, GeneralInfo[0]);
            SetCellValue(nameList[16], sheet_1, GeneralInfo[1]);
            SetCellValue(nameList[17], sheet_1, GeneralInfo[2]);
            SetCellValue(nameList[18], sheet_1, GeneralInfo[3]);
            SetCellValue(nameList[19], sheet_1, GeneralInfo[4]);
            SetCellValue(nameList[20], sheet_1, GeneralInfo[5]);
            SetCellValue(nameList[21], sheet_1, GeneralInfo[6]);
            SetCellValue(nameList[22], sheet_1, GeneralInfo[7]);
            SetCellValue(nameList[23], sheet_1, GeneralInfo[8]);
            SetCellValue(nameList[24], sheet_1, GeneralInfo[9]);
            SetCellValue(nameList[25], sheet_1, GeneralInfo[10]);

            // ABCount values are written after a label, so an ABCount[0] of "1.25" becomes the
            // text "A Dis.:1.25".
            SetCellValue(nameList[26], sheet_1, "A Dis.:" + ABCount[0]);
            SetCellValue(nameList[27], sheet_1, "B Dis:" + ABCount[1]);
            SetCellValue(nameList[28], sheet_1, "A-B Dis:" + ABCount[2]);

            SetCellValue(nameList[29], sheet_1, "A Loss:" + ABCount[3]);
            SetCellValue(nameList[30], sheet_1, "B Loss:" + ABCount[4]);
            SetCellValue(nameList[31], sheet_1, "A-B Loss:" + ABCount[5]);

            SetCellValue(nameList[32], sheet_1, "ΔLoss:" + ABCount[6]);

            try
            {
                // The image is read from temp\data.png under the current working directory. If it
                // is absent, the catch shows the message and returns false, and no report is
                // written.
                FileStream fsPic = File.OpenRead(Environment.CurrentDirectory + @"\temp\data.png");
                int fileLen = (int)fsPic.Length;
                byte[] bytes = new byte[fileLen];
                fsPic.Read(bytes, 0, fileLen);
                //add picture to excel
                int pictureIndex = book.AddPicture(bytes, NPOI.SS.UserModel.PictureType.PNG);
                //picture format  and place
                IDrawing drawing = sheet_1.CreateDrawingPatriarch();
                IClientAnchor anchor = new XSSFClientAnchor(0, 0, 0, 0, 0, 13, 9, 14);
                drawing.CreatePicture(anchor, pictureIndex);
                fsPic.Close();
                // The user is asked before an existing file is overwritten only when printer is
                // "0". The prompt is chosen by CompassTest.languageIndex, with 0 giving the
                // Chinese text and 1 the English. Any other printer value overwrites through
                // FileMode.Create without asking.
                if(printer=="0" && File.Exists(strFileName))
                {
                    string[] existMessage = new string[] { "文件存在，是否覆盖", "File exist,Are You Replace?" };
                    if(MessageBox.Show(existMessage[CompassTest.languageIndex], "DALVOVO", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        File.Delete(strFileName);
                        using (FileStream fs = new FileStream(strFileName, FileMode.Create))
                        {
                            book.Write(fs);
                        }
                        return true;
                    }
                    else
                        return false;
                }
                else
                {
                    using (FileStream fs = new FileStream(strFileName, FileMode.Create))
                    {
                        book.Write(fs);
                    }
                    return true;
                }
                
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
                return false;
            }
        }

        /// <summary>
        /// Writes value as text into the cell at an A1-style address such as "C12". The first
        /// character is the column letter and the rest is the 1-based row, so "C12" maps to column
        /// 2, row index 11, and only single-letter columns A to Z fit this parsing. A null or empty
        /// address does nothing.
        /// </summary>
        public static void SetCellValue(string cellPos, ISheet sheet, string value)
        {
            try
            {
                // Every failure is swallowed, including a non-numeric row part or a row the sheet
                // lacks (GetRow returns null), so the target rows must already exist in the
                // template or the value is silently dropped.
                if (string.IsNullOrEmpty(cellPos))
                    return;
                char columnLetter = Convert.ToChar(cellPos.Substring(0, 1));
                int rowIndex = Convert.ToInt32(cellPos.Substring(1));
                int cellIndex = columnLetter - 'A';
                ICell cell = sheet.GetRow(rowIndex - 1).GetCell(cellIndex);
                if (cell != null)
                {
                    cell.SetCellValue(value);
                }
                else
                {
                    cell = sheet.GetRow(rowIndex - 1).CreateCell(cellIndex);
                    cell.SetCellValue(value);
                }
            }catch(Exception)
            {

            }
                
        }

        /// <summary>
        /// Parses the address the same way as SetCellValue but with no guard, so an empty address,
        /// a missing row or a missing cell throws to the caller.
        /// </summary>
        public static string GetCellValue(string cellPos, ISheet sheet)
        {
            char columnLetter = Convert.ToChar(cellPos.Substring(0, 1));
            int rowIndex = Convert.ToInt32(cellPos.Substring(1));
            int cellIndex = columnLetter - 'A';
            return sheet.GetRow(rowIndex - 1).GetCell(cellIndex).StringCellValue;
        }

        //将DataTable中的数据导出到excel中
        public static void DataTabletoExcel(System.Data.DataTable dtSource, string strFileName)
        {
            // Appends dtSource to the first sheet of the workbook at strFileName, or creates that
            // workbook with a header row when the file is absent; every value is written as text.
            // When the existing sheet's last row index exceeds 10000, a fresh workbook replaces
            // it, so the earlier rows are gone once the file is rewritten. Nothing is caught.
            if (dtSource == null)
            {
                return;
            }
            //设置表头的宽度
            int[] width = new int[dtSource.Columns.Count];
            //表头每列的标题宽度
            foreach (DataColumn item in dtSource.Columns)
            {
                // Widths are counted in code page 936 (GBK) bytes, where a Chinese character takes
                // two bytes and an ASCII character one, so "loss" counts 4. The header seeds each
                // column's width, and the loop below raises it to the longest value.
                width[item.Ordinal] = System.Text.Encoding.GetEncoding(936).GetBytes(item.ColumnName).Length;
            }
            for (int r = 0; r < dtSource.Rows.Count; r++)
            {
                for (int c = 0; c < dtSource.Columns.Count; c++)
                {
                    int length = System.Text.Encoding.GetEncoding(936).GetBytes(dtSource.Rows[r][c].ToString()).Length;
                    if (length > width[c])
                    {
                        width[c] = length;
                    }
                }
            }
            IWorkbook book; //创建Excel对象
            ISheet sheet;
            FileStream fs;

            if (!System.IO.File.Exists(strFileName))
            {
                //如果表格不存在
                book = new XSSFWorkbook();
                sheet = book.CreateSheet("Sheet0");

                IRow headerrow = sheet.CreateRow(0);//在索引0的位置创建行（最顶端的行开始的第一行）
                //创建一个样式
                ICellStyle styleheadercell = book.CreateCellStyle();

                styleheadercell.Alignment = NPOI.SS.UserModel.HorizontalAlignment.Center;//水平居中

                IFont headerFont = book.CreateFont();
                headerFont.FontHeightInPoints = 13;//字体大小

                //创建一个样式
                ICellStyle style = book.CreateCellStyle();
                style.Alignment = NPOI.SS.UserModel.HorizontalAlignment.Center;
                style.VerticalAlignment = NPOI.SS.UserModel.VerticalAlignment.Center;

                styleheadercell.SetFont(headerFont);//将刚设置的样式弄到表格格式里边
                foreach (DataColumn headsrc in dtSource.Columns)
                {
                    headerrow.CreateCell(headsrc.Ordinal).SetCellValue(headsrc.ColumnName);//生成所有的数据列然后通过索引赋值
                    headerrow.GetCell(headsrc.Ordinal).CellStyle = styleheadercell;


                    // SetColumnWidth takes units of 1/256 of a character, so a column whose
                    // longest entry is 12 bytes gets (12 + 3) * 256 = 3840, which is three
                    // characters of padding.
                    sheet.SetColumnWidth(headsrc.Ordinal, (width[headsrc.Ordinal] + 3) * 256);//设置表头的宽度
                }

                for (int k = 0; k < dtSource.Rows.Count; ++k)
                {
                    // Row 0 holds the header, so DataTable row k goes to sheet row k + 1.
                    IRow dataRow = sheet.CreateRow(k + 1);
                    for (int c = 0; c < dtSource.Columns.Count; ++c)
                    {
                        dataRow.CreateCell(c).SetCellValue(dtSource.Rows[k][c].ToString());
                    }

                }
            }
            else
            {
                //如果表格存在则在最后一行添加数据
                using (fs = new FileStream(strFileName, FileMode.Open, FileAccess.Read))
                {
                    book = new XSSFWorkbook(fs);
                }
                sheet = book.GetSheetAt(0);
                int lastRow = sheet.LastRowNum;
                // Above 10000 the loaded workbook is dropped and rebuilt holding only this table,
                // with its header, exactly as for a new file.
                if (lastRow > 10000)
                {
                    //如果表格行数过多则重新创建表格
                    book = new XSSFWorkbook();
                    sheet = book.CreateSheet("Sheet0");

                    IRow headerrow = sheet.CreateRow(0);//在索引0的位置创建行（最顶端的行开始的第一行）
                    //创建一个样式
                    ICellStyle styleheadercell = book.CreateCellStyle();

                    styleheadercell.Alignment = NPOI.SS.UserModel.HorizontalAlignment.Center;//水平居中

                    IFont headerFont = book.CreateFont();
                    headerFont.FontHeightInPoints = 13;//字体大小

                    //创建一个样式
                    ICellStyle style = book.CreateCellStyle();
                    style.Alignment = NPOI.SS.UserModel.HorizontalAlignment.Center;
                    style.VerticalAlignment = NPOI.SS.UserModel.VerticalAlignment.Center;

                    styleheadercell.SetFont(headerFont);//将刚设置的样式弄到表格格式里边
                    foreach (DataColumn headsrc in dtSource.Columns)
                    {
                        headerrow.CreateCell(headsrc.Ordinal).SetCellValue(headsrc.ColumnName);//生成所有的数据列然后通过索引赋值
                        headerrow.GetCell(headsrc.Ordinal).CellStyle = styleheadercell;


                        sheet.SetColumnWidth(headsrc.Ordinal, (width[headsrc.Ordinal] + 3) * 256);//设置表头的宽度
                    }

                    for (int k = 0; k < dtSource.Rows.Count; ++k)
                    {
                        IRow dataRow = sheet.CreateRow(k + 1);
                        for (int c = 0; c < dtSource.Columns.Count; ++c)
                        {
                            dataRow.CreateCell(c).SetCellValue(dtSource.Rows[k][c].ToString());
                        }

                    }
                }
                else
                    for (int k = 0; k < dtSource.Rows.Count; ++k)
                    {
                        // With lastRow 120, the first new row goes to index 121. Columns are
                        // written by position with no header check and widths are not reapplied,
                        // so dtSource must keep the column order already in the file.
                        IRow dataRow = sheet.CreateRow(k + lastRow + 1);
                        for (int c = 0; c < dtSource.Columns.Count; ++c)
                        {
                            dataRow.CreateCell(c).SetCellValue(dtSource.Rows[k][c].ToString());
                        }

                    }
            }



            // FileMode.Create truncates the file, and then the whole in-memory workbook is written
            // back, including the old rows unless it was rebuilt above.
            using (fs = new FileStream(strFileName, FileMode.Create))
            {
                book.Write(fs);
            }
            book.Close();
        }
    }
}
