namespace NorraTia.Entity
{
    /// <summary>
    /// A block spans address to address + size - 1; for example, 100 and 20 give 100 to 119.
    /// </summary>
    public class map
    {
        /// <summary>
        /// 数据名
        /// </summary>
        public string blockID { get; set; }

        /// <summary>
        /// 数据起始位置
        /// </summary>
        public int address { get; set; }

        /// <summary>
        /// 数据大小
        /// </summary>
        public int size { get; set; }
    }
}
