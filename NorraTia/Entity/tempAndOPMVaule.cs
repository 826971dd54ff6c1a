namespace NorraTia.Entity
{
    /// <summary>
    /// Data is a float, so it keeps only about seven significant digits.
    /// </summary>
    public class tempAndOPMVaule
    {
        /// <summary>
        /// 数据值
        /// </summary>
        public float Data { get; set; }
        /// <summary>
        /// 波长
        /// </summary>
        public string waveLenght { get; set; }

        /// <summary>
        /// 通道
        /// </summary>
        public string channel { get; set; }
    }
}
