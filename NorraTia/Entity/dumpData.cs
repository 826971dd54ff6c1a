using System.Data;
using System.Windows.Forms;

namespace NorraTia.Entity
{
    /// <summary>
    /// The table, form and progress bar are held by reference, so changes made to them elsewhere
    /// show up here.
    /// </summary>
    public class dumpData
    {
        /// <summary>
        /// 源表格
        /// </summary>
        public DataTable sourceTable { get; set; }
        /// <summary>
        /// 存储位置
        /// </summary>
        public string path { get; set; }

        /// <summary>
        /// 收集数据的窗口
        /// </summary>
        public Form datawindows { get; set; }

        /// <summary>
        /// 进度条
        /// </summary>
        public ProgressBar progress { get; set; }
    }
}
