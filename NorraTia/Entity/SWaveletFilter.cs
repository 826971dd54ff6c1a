namespace NorraTia.Entity
{
    /// <summary>
    /// Each count is stored beside its array and nothing here checks one against the other, so nH
    /// has to be kept equal to cH.Length and nHtilde to cHtilde.Length.
    /// </summary>
    public class SWaveletFilter
    {
        /// <summary>
        /// 系数数组
        /// </summary>
        public double[] cH { get; set; }
        /// <summary>
        /// 系数个数
        /// </summary>
        public int nH { get; set; }
        /// <summary>
        /// 系数数组
        /// </summary>
        public double[] cHtilde { get; set; }
        /// <summary>
        /// 系数个数
        /// </summary>
        public int nHtilde { get; set; }
        /// <summary>
        /// 偏移量
        /// </summary>
        public int offH { get; set; }
        /// <summary>
        /// 偏移量
        /// </summary>
        public int offG { get; set; }
        /// <summary>
        /// 偏移量
        /// </summary>
        public int offHtilde { get; set; }
        /// <summary>
        /// 偏移量
        /// </summary>
        public int offGtilde { get; set; }

    }
}
