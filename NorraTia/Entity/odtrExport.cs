using System.Data;

namespace NorraTia.Entity
{
    /// <summary>
    /// odtrEventTable is null until a caller assigns a table.
    /// </summary>
    public class odtrExport
    {
        /// <summary>
        /// 复用1,2,4,8,16
        /// </summary>
        public int channel { get; set; }

        /// <summary>
        /// 测试长度(km)
        /// </summary>
        public double testDistance { get; set; }

        /// <summary>
        /// 每路事件
        /// </summary>
        public DataTable odtrEventTable { get; set; }

    }
}
