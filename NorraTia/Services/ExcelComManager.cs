/*
 * Drives Excel through COM interop to turn a template workbook into a file served as an HTTP
 * download. createExcelAndSend runs the sequence: it builds the template and temp paths from
 * application settings, copies the template, opens the copy in Excel, saves it hidden and releases
 * Excel, streams the file to the current response, and deletes it. The fields hold the COM objects
 * between these calls. connectTempExcel creates all of them, while connectExcel reuses an existing
 * Application. close() quits Excel, releases each object and nulls its field, so close can run
 * more than once.
 */
using System;
using System.Web;
using Excel = Microsoft.Office.Interop.Excel;
using System.Text;
using System.Reflection;
using System.Runtime.CompilerServices;


namespace NorraTia.Services
{
    /// <summary>
    /// Excel组件管理器
    /// </summary>
    public class ExcelComManager
    {
        private Excel.Application ExcelObj = null;  //Excel  Application
        private Excel._Workbook xBk = null;         //工作簿
        private Excel._Worksheet xSt = null;        //工作表
        private Excel.Range xRng = null;            //某单元格范围

        private string templateFilePath;            //文件名称
        private string templateDescriptionFilePath; //模版文件描述文件名称

        /// <summary>
        /// Missing.Value passes an omitted optional argument to the COM Workbooks.Open calls.
        /// </summary>
        private Object missing = Missing.Value;

        /// <summary>
        /// 创建Excel文件并发送。发送完毕后释放该文件
        /// </summary>
        /// <param name="templateName">模版文件名</param>
        /// <param name="dataObject">数据对象</param>
        public void createExcelAndSend(string templateName,object dataObject)
        {
            // Each path is the ExcelTemplatePath setting, then the name, then the extension,
            // joined with no separator, so the setting must end with one: "tpl\" and "report" give
            // "tpl\report.xls".
            templateFilePath = getTemplatePath(templateName, ".xls");
            templateDescriptionFilePath = getTemplatePath(templateName, ".xml");
            //临时文件名
            string tempFilePath = this.getTempFileName();
            //拷贝文件
            copyFile(templateFilePath, tempFilePath);
            //连接临时文件
            connectTempExcel(tempFilePath);
            //将相应数据输入Excel文件中
            writeExcelContent(dataObject);
            //发送文件
            sendExcelFile(tempFilePath, "cc");
            //删除临时文件
            deleteTempFile(tempFilePath);
        }

        /// <summary>
        /// 拷贝文件
        /// </summary>
        /// <param name="srcFile">源文件</param>
        /// <param name="destFile">目标文件</param>
        private void copyFile(string srcFile, string destFile)
        {
            try
            {
                // File.Copy is called without overwrite, so it fails when the destination exists.
                // That and any other copy error surface as a generic exception without the
                // original one.
                System.IO.File.Copy(srcFile, destFile);
            }
            catch (Exception)
            {
                throw new Exception("拷贝文件出错");
            }
        }

        /// <summary>
        /// 删除临时文件
        /// </summary>
        /// <param name="tempFile">临时文件名</param>
        private void deleteTempFile(string tempFile)
        {
            try
            {
                System.IO.FileInfo fileInfo = new System.IO.FileInfo(tempFile);
                if (fileInfo.Exists)
                {
                    fileInfo.Delete();
                }
            }
            catch (Exception)
            {
                throw new Exception("删除文件出错");
            }
        }

        /**
     * 连接Excel
     */
        public void connectTempExcel(string filePath)
        {

            try
            {

                // Each call starts a new Excel Application. On failure, close() releases whatever
                // was already created before a generic exception is thrown.
                ExcelObj = new Excel.Application();
                xBk = ExcelObj.Workbooks.Open(filePath, missing, missing, missing, missing, missing, missing, missing, missing, missing, missing, missing, missing, missing, missing);
                xSt = (Excel._Worksheet)xBk.ActiveSheet;

            }
            catch (Exception)
            {
                this.close();
                throw new Exception("打开Excel文件出错");
            }

        }
        /** 
         * 连接Excel 
         */
        public void connectExcel()
        {
            try
            {
                // The Application is not created here, so ExcelObj must already be set. With no
                // template path a blank workbook is added; either way the workbook is saved under
                // a fresh temp name in xlWorkbookNormal format before the active sheet is taken.
                if (String.IsNullOrEmpty(this.templateFilePath))
                {
                    xBk = ExcelObj.Workbooks.Add(true);//工作簿
                }
                else
                {
                    xBk = ExcelObj.Workbooks.Open(this.templateFilePath, missing, missing, missing, missing, missing, missing, missing, missing, missing, missing, missing, missing, missing, missing);
                
                    if (xBk == null)
                    {
                        throw new Exception("打开模版文件出错");
                    }
                }

                xBk.SaveAs(getTempFileName(), Excel.XlFileFormat.xlWorkbookNormal, System.Type.Missing, System.Type.Missing, System.Type.Missing, System.Type.Missing, Excel.XlSaveAsAccessMode.xlNoChange, System.Type.Missing, System.Type.Missing, System.Type.Missing, System.Type.Missing, System.Type.Missing);

                xSt = (Excel._Worksheet)xBk.ActiveSheet;
            }
            catch (Exception)
            {
                this.close();
                throw;
            }
        }
        /**
         * 将数据写入Excel
         */
        private void writeExcelContent(Object o)
        {
            try
            {
                // Hides Excel and saves the opened temp file. The finally calls close() even after
                // the catch already has; the second call does nothing because close() nulls each
                // field it releases.
                this.ExcelObj.Visible = false; 
                this.xBk.Save(); 
            }
            catch (Exception e)
            {
                this.close();
                throw new Exception(e.Message + "操作临时Excel文件时出错");
            }
            finally
            {
                close();
            }
        }

        /**
         * 取得模版文件名
         */
        private string getTemplatePath(string templateName,string postfix)
        {
            if (String.IsNullOrEmpty(templateName))
            {
                throw new Exception("模版文件名为空");
            }
            // An empty template name or a missing setting throws before any file is touched.
            string retValue = System.Configuration.ConfigurationManager.AppSettings["ExcelTemplatePath"];
            if (String.IsNullOrEmpty(retValue))
            {
                throw new Exception("没有找到模版文件夹路径");
            }
            return retValue + templateName + postfix;
        }

        /**
         * 取得临时文件名
         */
        [MethodImpl(MethodImplOptions.Synchronized)]
        private string getTempFileName()
        {
            // Synchronized makes calls on the same instance run one at a time. The name is the
            // current time as a UTC file time (100-nanosecond ticks) followed by ".xls".
            // ExcelTempPath is prefixed with no separator added, so the setting must end with one.
            string retValue = System.Configuration.ConfigurationManager.AppSettings["ExcelTempPath"];

            string tempName = DateTime.Now.ToFileTimeUtc().ToString() + ".xls";

            if (String.IsNullOrEmpty(retValue))
            {
                throw new Exception("没有找到临时文件路径");
            }

            return  retValue + tempName;
        }



        /**
          * 发送Excel文件 
          * @param srcFileName  源文件
          * @param newFileName 想要设置的新文件名称
          */
        public void sendExcelFile(String srcFileName, string newFileName)
        {

            if (!String.IsNullOrEmpty(srcFileName))
            {
                System.IO.FileInfo fileInfo = new System.IO.FileInfo(srcFileName);

                if (fileInfo.Exists)
                {

                    string tempFileName = newFileName;


                    string srcPostFix = fileInfo.Name;
                    // For names longer than four characters, the extension is taken from the last
                    // dot, so "123456.xls" yields ".xls" and the download is named "cc.xls".
                    if (srcPostFix.Length > 4)
                    {
                        int index = srcPostFix.LastIndexOf(".");
                        srcPostFix = srcPostFix.Substring(index);
                        tempFileName += srcPostFix;
                    }


                    HttpContext.Current.Response.Clear();


                    // The download name is URL-encoded as UTF-8 for the Content-Disposition
                    // header, and Content-Length is the file's size in bytes.
                    HttpContext.Current.Response.AddHeader("Content-Disposition", "attachment; filename=" + HttpUtility.UrlEncode(tempFileName, Encoding.UTF8));

                    HttpContext.Current.Response.AddHeader("Content-Length", fileInfo.Length.ToString());

                    HttpContext.Current.Response.ContentType = "application/octet-stream";


                    HttpContext.Current.Response.Filter.Close();


                    HttpContext.Current.Response.WriteFile(fileInfo.FullName);


                    // Flush sends the file bytes, then Close ends the response, so nothing written
                    // afterwards reaches the client.
                    HttpContext.Current.Response.Flush();


                    HttpContext.Current.Response.Close();

                }
                else
                {
                    // When the file is missing, a plain-text message goes into the response body
                    // and no file is sent.
                    HttpContext.Current.Response.Write("对不起,文件" + AppDomain.CurrentDomain.BaseDirectory + srcFileName + "不存在");
                }
            }
        }
        /// <summary>
        /// Closes the workbook and quits Excel, then releases the COM wrappers from range up to
        /// application and nulls each field. GC.Collect afterwards collects any wrappers still
        /// left.
        /// </summary>
        private void close()
        {
            if (ExcelObj != null)
            {
                if (xBk != null)
                    xBk.Close(null, null, null);
                ExcelObj.Workbooks.Close();
                ExcelObj.Quit();
            }
            if (xRng != null)
            {
                System.Runtime.InteropServices.Marshal.ReleaseComObject(xRng);
                xRng = null;
            }
            if (xSt != null)
            {
                System.Runtime.InteropServices.Marshal.ReleaseComObject(xSt);
                xSt = null;
            }
            if (xBk != null)
            {
                System.Runtime.InteropServices.Marshal.ReleaseComObject(xBk);
                xBk = null;
            }
            if (ExcelObj != null)
            {
                System.Runtime.InteropServices.Marshal.ReleaseComObject(ExcelObj);
                ExcelObj = null;
            }
            GC.Collect();
        }
    }
}
