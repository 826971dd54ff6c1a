// Stand-in for Microsoft Excel's COM interop (Microsoft.Office.Interop.Excel). Excel is a host
// program that is not on this machine, so this holds only the members ExcelComManager calls, and
// opening or adding a workbook fails as it would where Excel is not installed.
using System;

namespace Microsoft.Office.Interop.Excel
{
    public enum XlFileFormat { xlWorkbookNormal = -4143 }

    public enum XlSaveAsAccessMode { xlNoChange = 1 }

    public class Application
    {
        public Workbooks Workbooks { get; } = new Workbooks();

        public bool Visible { get; set; }

        public void Quit()
        {
        }
    }

    public class Workbooks
    {
        public _Workbook Open(string Filename, object UpdateLinks, object ReadOnly, object Format, object Password, object WriteResPassword, object IgnoreReadOnlyRecommended, object Origin, object Delimiter, object Editable, object Notify, object Converter, object AddToMru, object Local, object CorruptLoad)
        {
            throw new NotSupportedException("Excel is not installed on this machine.");
        }

        public _Workbook Add(object Template)
        {
            throw new NotSupportedException("Excel is not installed on this machine.");
        }

        public void Close()
        {
        }
    }

    public class _Workbook
    {
        public object ActiveSheet { get; }

        public void Save()
        {
        }

        public void SaveAs(object Filename, XlFileFormat FileFormat, object Password, object WriteResPassword, object ReadOnlyRecommended, object CreateBackup, XlSaveAsAccessMode AccessMode, object ConflictResolution, object AddToMru, object TextCodepage, object TextVisualLayout, object Local)
        {
        }

        public void Close(object SaveChanges, object Filename, object RouteWorkbook)
        {
        }
    }

    public class _Worksheet
    {
    }

    public class Range
    {
    }
}
